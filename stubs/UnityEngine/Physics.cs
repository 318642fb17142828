// Stands in for Unity's physics: colliders keep their values; the world holds no physics bodies,
// so a raycast hits nothing.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct Ray
	{
		Vector3 m_vOrigin;
		Vector3 m_vDirection;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_vOrigin = origin;
			m_vDirection = direction.normalized;
		}

		public Vector3 origin { get { return m_vOrigin; } }
		public Vector3 direction { get { return m_vDirection; } }

		public Vector3 GetPoint(float distance)
		{
			return m_vOrigin + m_vDirection * distance;
		}
	}

	public struct RaycastHit
	{
		Collider m_collider;
		public Collider collider { get { return m_collider; } }
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
	}
}
