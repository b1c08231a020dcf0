using UnityEngine;

/// <summary>
/// Base of the game's singleton components. Awake keeps the newest instance. GetInstance returns
/// it; with create set and no live instance it first makes one on a new GameObject named after the
/// type. Without create it returns null when there is none.
/// </summary>
public class Manager<T> : MonoBehaviour where T : Manager<T> {
	static T instance;

	public static T GetInstance(bool create = false) {
		if (instance == null && create) {
			instance = new GameObject(typeof(T).Name).AddComponent<T>();
		}
		return instance;
	}

	protected virtual void Awake() {
		instance = (T)this;
	}
}
