using UnityEngine;

public class GetMorDiamondsHolder : MonoBehaviour
{
	/// <summary>
	/// Nothing here assigns this field, so GameObjectInstance stays null.
	/// </summary>
	private static GetMorDiamondsHolder gameObjectInstance = null;

	public static GetMorDiamondsHolder GameObjectInstance {
		get {
			return gameObjectInstance;
		}
	}

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

}
