/*
 * Spawns a footprint prefab at the matching foot holder's position and rotation when a step method
 * is called, but only while characterReference.onTerrain is true; nothing here removes the spawned
 * instances.
 */
using UnityEngine;

public class characterTrailRendererInstantiator : MonoBehaviour {

	public GameObject rightFootPrefab;
	public GameObject leftFootPrefab;
	public TellenoCharacter characterReference;
	public GameObject rightFootHolder;
	public GameObject leftFootHolder;

	public void showRightFootStep () {
		if (characterReference.onTerrain) {
			Instantiate (rightFootPrefab, rightFootHolder.transform.position, rightFootHolder.transform.rotation);
		}
	}

	public void showLeftFootStep () {
		if (characterReference.onTerrain) {
			Instantiate (leftFootPrefab, leftFootHolder.transform.position, leftFootHolder.transform.rotation);
		}
	}

}
