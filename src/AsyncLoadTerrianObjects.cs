/*
 * Declares a Unity component with no behavior; its explicit constructor is empty.
 */
using UnityEngine;

public class AsyncLoadTerrianObjects : MonoBehaviour
{


    public AsyncLoadTerrianObjects()
    {
    }



}
