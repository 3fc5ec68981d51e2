/*
 * Keeps one instance alive across scene loads. Any later copy destroys its whole GameObject during
 * Awake.
 */
using UnityEngine;

/* ----------------------------------
* Script keeps a single clicking sound object alive across scenes.
*-----------------------------------*/

public class ClickingSoundObjectManager : MonoBehaviour {

	private static ClickingSoundObjectManager instance = null;


	public static ClickingSoundObjectManager Instance
	{
		get { return instance; }
	}

	void Awake()
	{

        // The instance != this check stops a repeated Awake on the kept object from destroying it.
        if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
        }

		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	void Start ()
 	{
    }

	void Update ()
 	{
    }
}
