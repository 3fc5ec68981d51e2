/*
 * Keeps the GameObject of the last instance to run Awake in a static field.
 */
using UnityEngine;

public class LandingSceneHolder : MonoBehaviour {

	static GameObject gameObjectInstance = null;

	public static GameObject GameObjectInstance 
	{ 
		get {return gameObjectInstance;}
	}

	void Awake () {
		gameObjectInstance = this.gameObject;
	}
}
