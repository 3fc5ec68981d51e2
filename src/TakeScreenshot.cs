/*
 * Attaches a component whose Start and Update methods are empty.
 */
using UnityEngine;

public class TakeScreenshot : MonoBehaviour
{
	void Start(){
		
	}
	void Update(){
	
	}
}
