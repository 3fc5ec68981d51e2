/*
 * Empty class with only a parameterless constructor and no state.
 */
using UnityEngine;

public class TellenoAssetMaker_carsAndCarParts
{
	public TellenoAssetMaker_carsAndCarParts (){
	}
}
