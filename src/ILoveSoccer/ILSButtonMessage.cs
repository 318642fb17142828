using UnityEngine;

namespace ILoveSoccer
{
	// a button message that sends its int parameter (a list index, an id...) with functionName to target
	public class ILSButtonMessage : UIButtonMessage
	{
		public int parameter = 0;

		protected override void Send()
		{
			if (string.IsNullOrEmpty(functionName))
			{
				return;
			}
			if (target == null)
			{
				// Falls back to this object and keeps it as the target for later sends.
				target = gameObject;
			}
			target.SendMessage(functionName, parameter, SendMessageOptions.DontRequireReceiver);
		}
	}
}
