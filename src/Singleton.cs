using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T instance;

	// Set in Awake; a manager that never calls base.Awake is found in the scene instead.
	public static T ins {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}

	protected void Awake() {
		instance = this as T;
	}
}
