/*
 * Drives a car's light renderers from public flags. The brake and reverse renderers follow
 * isBrakeOn and isReverseOn every frame. The four flasher renderers are toggled by a repeating
 * timer that Start schedules, and switchFlashLight turns that blinking on or off through
 * startFlashing.
 */
using UnityEngine;

public class CarLightManager : Photon.MonoBehaviour {

	public bool isBrakeOn;
	public bool isReverseOn;
	public bool isFlashLightOn;

	private float buttonPosX;
	private float buttonPosY;
	private float buttonSizeX;
	private float buttonSizeY;

	public bool startFlashing;

	public Renderer LFrontFlashLightComponent;
	public Renderer RFrontFlashLightComponent;
	public Renderer LBackFlashLightComponent;
	public Renderer RBackFlashLightComponent;
	public Renderer RReverseLightComponent;
	public Renderer LReverseLightComponent;
	public Renderer LBrakeLightComponent;
	public Renderer RBrakeLightComponent;

	void Start ()
	{
		LFrontFlashLightComponent.enabled = false;
		RFrontFlashLightComponent.enabled = false;
		LBackFlashLightComponent.enabled = false;
		RBackFlashLightComponent.enabled = false; 
		RReverseLightComponent.enabled = false;
		LReverseLightComponent.enabled = false;
		LBrakeLightComponent.enabled = false;
		RBrakeLightComponent.enabled = false;

		// The string must match the method name flickering exactly. The first call comes after 0.5
		// s and then every 1 s, so the flashers stay lit for one second and dark for the next.
		InvokeRepeating("flickering",0.5f,1f);
	}

	void Update ()
	{
		// Renderers are written every frame, so other code only has to set the flags.
		if (isBrakeOn)
		{
			LBrakeLightComponent.enabled = true;
			RBrakeLightComponent.enabled = true;
		}
		else
		{
			LBrakeLightComponent.enabled = false;
			RBrakeLightComponent.enabled = false;
		}

		if (isReverseOn)
		{
			RReverseLightComponent.enabled = true;
			LReverseLightComponent.enabled = true;
		}
		else
		{
			RReverseLightComponent.enabled = false;
			LReverseLightComponent.enabled = false;
		}
	}

	public void switchFlashLight()
	{
		if (!startFlashing)
		{
			startFlashing = true;
		}
		else
		{
			// Turning off hides the flashers at once instead of waiting up to a second for the
			// next flickering call. Resetting isFlashLightOn makes the next start begin lit.
			startFlashing = false;
			LFrontFlashLightComponent.enabled = false;
			RFrontFlashLightComponent.enabled = false;
			LBackFlashLightComponent.enabled = false;
			RBackFlashLightComponent.enabled = false;
			isFlashLightOn = false;
		}
	}

	void flickering()
	{
		if (startFlashing)
		{
			if (!isFlashLightOn)
			{
				LFrontFlashLightComponent.enabled = true;
				RFrontFlashLightComponent.enabled = true;
				LBackFlashLightComponent.enabled = true;
				RBackFlashLightComponent.enabled = true;
				isFlashLightOn = true;
			}
			else
			{
				LFrontFlashLightComponent.enabled = false;
				RFrontFlashLightComponent.enabled = false;
				LBackFlashLightComponent.enabled = false;
				RBackFlashLightComponent.enabled = false;
				isFlashLightOn = false;
			}
		}
		else
		{
			LFrontFlashLightComponent.enabled = false;
			RFrontFlashLightComponent.enabled = false;
			LBackFlashLightComponent.enabled = false;
			RBackFlashLightComponent.enabled = false;
			isFlashLightOn = false;
		}
	}
}
