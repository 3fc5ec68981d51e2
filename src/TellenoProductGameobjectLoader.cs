/*
 * At Start, copies each paired scene object into its product asset's model field.
 */
using UnityEngine;

public class TellenoProductGameobjectLoader : MonoBehaviour {
	[System.Serializable]
	public struct tellenoProductGameObjectPair {
		public TellenoProduct product;
		public GameObject gameObject;
    }
	
	public TellenoProducts products;
	public GameObject carsRootGameobject;
	public tellenoProductGameObjectPair[] tellenoProductGameObjectPairList;
	// Use this for initialization
	void Start () {
		for(int i = 0; i < tellenoProductGameObjectPairList.Length; i++) {
			// product is a reference, so this writes into the shared TellenoProduct's struct field
			// in place, and every holder of that product sees the change.
			tellenoProductGameObjectPairList[i].product.productGameobjectStruct.productGameobject = tellenoProductGameObjectPairList[i].gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
