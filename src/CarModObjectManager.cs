/*
 * Keeps a single CarModObjectManager across scene loads. Awake destroys any later duplicate's
 * whole GameObject, and the survivor is exposed through Instance.
 */
using UnityEngine;

public class CarModObjectManager : MonoBehaviour {

    void Start () {}

    void Update () {}

    private static CarModObjectManager instance = null;
    public static CarModObjectManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
}
