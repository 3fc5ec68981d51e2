/*
 * Declares an empty MonoBehaviour that adds only a component type, with no fields or behaviour.
 */
using UnityEngine;

public class HagwallaBannerIAd : MonoBehaviour {

}
