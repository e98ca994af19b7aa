// Stand-in for UnityEngine.Object: a name, destruction, and Unity's rule that a destroyed object equals null.
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Live(o) is not null;

		static Object Live(Object o) => o is null || o.destroyed ? null : o;

		/// <summary>
		/// Takes effect at once here; Unity waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object o) {
			if (o is GameObject g) {
				foreach (var c in g.components) c.destroyed = true;
				Engine.objects.Remove(g);
			}
			else if (o is Component c) {
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		public static T FindObjectOfType<T>() where T : Object => Engine.Live().OfType<T>().FirstOrDefault();
	}
}
