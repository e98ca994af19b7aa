// Stand-in for Unity's Component and Behaviour: a part of a GameObject, and one that can be enabled.
namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInParent<T>() {
			for (var t = transform; t != null; t = t.parent) {
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour b && b.awake && gameObject.activeInHierarchy) Engine.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
