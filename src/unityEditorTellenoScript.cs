/*
 * An empty plain class with no members and no behaviour.
 */
using UnityEngine;


public class unityEditorTellenoScript  {

}
