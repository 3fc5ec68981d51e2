/*
 * Declares a component with no fields or behavior.
 */
using UnityEngine;
using ExitGames.Client.Photon;

public class KickingStatus : MonoBehaviour {
}
