/*
 * Jitters the object every physics step by a random offset, clamped to a small box around its
 * starting position.
 */
using UnityEngine;

public class shakeAnimation : MonoBehaviour {

	Vector2 newPosition;
    float minX;
    float maxX;
    float minY;
    float maxY;

    float rangeMin;
    float rangeMax;
	// Use this for initialization
    void Start () {

        // Bounds sit 0.21% of screen size either side of the start, e.g. on a 1000-pixel-wide
        // screen minX is 2.1 units left of the start x.
        minX = transform.position.x-Screen.width*0.0021f   ;
        maxX = transform.position.x + Screen.width * 0.0021f;
        minY = transform.position.y - Screen.height * 0.0021f;
        maxY = transform.position.y + Screen.height * 0.0021f;

        // Each step moves up to 0.2% of screen height either way, and the same range is used for
        // both axes.
        rangeMin=-(Screen.height*0.002f);
        rangeMax  =  (Screen.height * 0.002f);
	}
	
	// Update is called once per frame
	void FixedUpdate () {



        if(this.gameObject.activeSelf==true){
            
            newPosition.x= Mathf.Clamp(transform.position.x + (Random.Range(rangeMin, rangeMax)), minX, maxX);
            newPosition.y=Mathf.Clamp(transform.position.y + (Random.Range(rangeMin, rangeMax)), minY, maxY);
            // Assigning a Vector2 to a position sets z to 0.
            transform.position = newPosition;
        }
        	
	}
}
