// Stand-in for Unity's Transform: a parent, the local pose and the world pose (no scale).
namespace UnityEngine {
	public class Transform : Component {
		Transform p;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get => p; set => SetParent(value); }

		// Keeps the world pose, as Unity does by default.
		public void SetParent(Transform value) {
			var pos = position;
			var rot = rotation;
			p = value;
			position = pos;
			rotation = rot;
		}

		public Vector3 position {
			get => p == null ? localPosition : p.position + p.rotation * localPosition;
			set => localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
		}

		public Quaternion rotation {
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}
}
