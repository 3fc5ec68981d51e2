using UnityEngine;
using UnityEngine.UI;

public class background_image_mod : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }
}
