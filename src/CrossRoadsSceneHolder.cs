/*
 * Exposes, through a static property, the GameObject of the latest instance to Awake. Each time
 * the component is enabled, it resets the static joined-room message flag to false.
 */
using UnityEngine;

public class CrossRoadsSceneHolder : MonoBehaviour
{
	static GameObject gameObjectInstance = null;

 	public static GameObject GameObjectInstance
	{
		get { return gameObjectInstance; }
	}

	public static bool stopShowingJoinedRoomMessageForLocalPlayer;

	void Awake()
	{
		gameObjectInstance = gameObject;
	}

	void OnEnable()
	{
		stopShowingJoinedRoomMessageForLocalPlayer = false;
	}
}
