using UnityEngine;

public class GetMorDiamondsHolder : MonoBehaviour
{
	/// <summary>
	/// The first holder; a later copy destroys its whole GameObject.
	/// </summary>
	private static GetMorDiamondsHolder gameObjectInstance = null;

	public static GetMorDiamondsHolder GameObjectInstance {
		get {
			return gameObjectInstance;
		}
	}

	void Awake ()
	{
		if (gameObjectInstance != null && gameObjectInstance != this)
		{
			Destroy (gameObject);
			return;
		}
		gameObjectInstance = this;
		DontDestroyOnLoad (gameObject);
	}

}
