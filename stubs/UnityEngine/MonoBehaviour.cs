// Stand-in for Unity's MonoBehaviour and its coroutines: a coroutine runs at once up to its first yield,
// then resumes after the frame's Update once what it yielded is done.
using System;
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public Coroutine StartCoroutine(IEnumerator routine) => new Coroutine(this, routine);

		public void StopCoroutine(Coroutine routine) => routine.done = true;
	}

	public class Coroutine {
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		Func<bool> wait;
		internal bool done;
		internal int last;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
			Engine.coroutines.Add(this);
			Step();
		}

		internal void Step() {
			last = Engine.frame;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy) done = true;
			if (done || wait != null && !wait()) return;
			if (!routine.MoveNext()) {
				done = true;
				return;
			}
			object y = routine.Current;
			if (y is IEnumerator nested) y = owner.StartCoroutine(nested);
			if (y is Coroutine c) {
				wait = () => c.done;
			}
			else if (y is WaitForSeconds s) {
				float end = Time.time + s.seconds;
				wait = () => Time.time >= end;
			}
			else {
				wait = null;
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForEndOfFrame { }
}
