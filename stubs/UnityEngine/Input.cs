// Stand-in for the Unity engine: input that the host sets for a frame, an orthographic camera
// whose screen pixel is one world unit, box colliders and raycasts along the camera's axis.

namespace UnityEngine
{
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		/// <summary>The host's part: mouse button 0 went down, or up, in this frame.</summary>
		public static bool mouseDown, mouseUp;
		/// <summary>The host's part: the key pressed in this frame.</summary>
		public static KeyCode keyDown;

		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key != KeyCode.None && key == keyDown;
		}
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape, Home, Menu }

	public class Camera
	{
		public static Camera main = new Camera();
		public float z = -10;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, z), new Vector3(0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public float distance;
	}

	/// <summary>A box of the given size around its object's position plus center.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>Rays run along +z, as the camera casts them.</summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 c = transform.position + center;
			hitInfo.distance = c.z - size.z / 2 - ray.origin.z;
			return Mathf.Abs(ray.origin.x - c.x) <= size.x / 2 && Mathf.Abs(ray.origin.y - c.y) <= size.y / 2
				&& hitInfo.distance >= 0 && hitInfo.distance <= maxDistance;
		}
	}

	public static class Physics
	{
		/// <summary>Whether any collider of an active object lies on the ray within maxDistance.</summary>
		public static bool Raycast(Ray ray, float maxDistance)
		{
			RaycastHit hit;
			foreach (GameObject go in PlayerLoop.objects)
				if (go.collider != null && go.activeInHierarchy && go.collider.Raycast(ray, out hit, maxDistance))
					return true;
			return false;
		}
	}
}
