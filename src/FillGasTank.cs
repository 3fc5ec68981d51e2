/*
 * Sets a static flag while an object tagged "playercar" is inside this trigger, and on exit clears
 * it and hides the buy pop-up found in Start.
 */
using UnityEngine;

public class FillGasTank : MonoBehaviour
{

    /// <summary>
    /// Static, so every instance shares one flag.
    /// </summary>
    public static bool isInsideGasStation = false;
    PopUpBuy popUpBuyComponent;
    void OnTriggerEnter(Collider hit)
    {
        if (hit.CompareTag("playercar"))
        {
            isInsideGasStation = true;
        }
    }

    void OnTriggerExit(Collider hit)
    {
        if (hit.CompareTag("playercar"))
        {
            popUpBuyComponent.hideBuyPopUp();
            isInsideGasStation = false;
        }
    }

    // Use this for initialization
    void Start () {
        popUpBuyComponent = GameObject.Find("Pop up maneger").GetComponent<PopUpBuy>();
	}
}
