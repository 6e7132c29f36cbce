// Stand-in for the Unity engine: ray casts against the box colliders, in 3D and in 2D.
namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Raycast(ray.origin, ray.direction, out hit);
		}

		/// <summary>
		/// This stub hits a box whose inside holds the origin, at distance 0, because the slab test
		/// starts near at 0. Unity's Physics.Raycast does not detect colliders that contain the
		/// ray's origin. This stub also checks no layer mask.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			direction = direction.normalized;
			float best = float.MaxValue;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				float t;
				if (box.enabled && Box.Hit(box.transform, origin, direction, box.center, box.size, 3, out t) && t < best)
				{
					best = t;
					hit.transform = box.transform;
					hit.point = origin + direction * t;
					hit.distance = t;
				}
			}
			return hit.transform != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// The default mask here is -1, so every layer is tested. Unity's default is
		/// Physics2D.DefaultRaycastLayers, which leaves out the Ignore Raycast layer.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.MaxValue, int layerMask = -1)
		{
			RaycastHit2D hit = new RaycastHit2D();
			Vector3 d = ((Vector3)direction).normalized;
			float best = distance;
			foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
			{
				float t;
				Vector3 o = new Vector3(origin.x, origin.y, box.transform.position.z);
				if (box.enabled && (layerMask & 1 << box.gameObject.layer) != 0 && Box.Hit(box.transform, o, d, box.center, box.size, 2, out t) && t <= best)
				{
					best = t;
					hit.transform = box.transform;
					hit.point = o + d * t;
					hit.distance = t;
				}
			}
			return hit;
		}

		public static RaycastHit2D GetRayIntersection(Ray ray)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float best = float.MaxValue;
			foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
			{
				if (!box.enabled || ray.direction.z == 0)
				{
					continue;
				}
				float t = (box.transform.position.z - ray.origin.z) / ray.direction.z;
				Vector3 local = box.transform.InverseTransformPoint(ray.origin + ray.direction * t);
				if (t >= 0 && t < best && Mathf.Abs(local.x - box.center.x) <= box.size.x / 2 && Mathf.Abs(local.y - box.center.y) <= box.size.y / 2)
				{
					best = t;
					hit.transform = box.transform;
					hit.point = ray.origin + ray.direction * t;
					hit.distance = t;
				}
			}
			return hit;
		}
	}

	static class Box
	{
		// Slab test in the box's own space; t is the distance along the (normalized) world ray.
		public static bool Hit(Transform t, Vector3 origin, Vector3 direction, Vector3 center, Vector3 size, int axes, out float distance)
		{
			Vector3 o = t.InverseTransformPoint(origin) - center, d = t.InverseTransformDirection(direction);
			float near = 0, far = float.MaxValue;
			distance = 0;
			for (int i = 0; i < axes; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float half = (i == 0 ? size.x : i == 1 ? size.y : size.z) / 2;
				if (Mathf.Abs(di) < 1e-9f)
				{
					if (Mathf.Abs(oi) > half)
					{
						return false;
					}
					continue;
				}
				float a = (-half - oi) / di, b = (half - oi) / di;
				near = Mathf.Max(near, Mathf.Min(a, b));
				far = Mathf.Min(far, Mathf.Max(a, b));
			}
			distance = near;
			return near <= far;
		}
	}
}
