// Stand-in for Unity's physics and animation parts: a raycast against sphere colliders on the mask's layers,
// Rigidbody (velocity and constraints, no simulation), and Animator's float parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {
	public struct RaycastHit {
		public float distance;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public class Collider : Component {
		/// <summary>
		/// Every collider here is a sphere; Unity's Collider base class has no radius.
		/// </summary>
		public float radius = 0.5f;
	}

	public static class Physics {
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			var d = N.Vector3.Normalize(direction.n);
			foreach (var c in Engine.Live().OfType<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0)) {
				var oc = (c.transform.position - origin).n;
				float along = N.Vector3.Dot(oc, d);
				float h = c.radius * c.radius - (oc.LengthSquared() - along * along);
				float t = along - MathF.Sqrt(h);
				if (h >= 0 && t >= 0 && t <= maxDistance && t < hitInfo.distance) hitInfo.distance = t;
			}
			return hitInfo.distance != float.MaxValue;
		}
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) => floats[name] = value;
		/// <summary>
		/// An unknown name gives 0 silently; Unity also logs a warning.
		/// </summary>
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
	}
}
