// Stands in for Unity's script attributes (inspector hints and serialization marks); the
// UnityEngine.UI namespace that one file names in a using.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute
	{
		public readonly string header;

		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}
}

namespace UnityEngine.UI
{
	// Unity's uGUI; the game draws with NGUI and uses nothing from it
	public class Graphic : MonoBehaviour
	{
	}
}
