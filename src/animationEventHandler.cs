/*
 * Relays animation events from clips to two referenced components: the seven footstep and landing
 * calls go to characterSoundReference and the two foot-trail calls go to feetTrailRenderer. It
 * keeps no state of its own, and both references must be set before any event fires, or the call
 * throws.
 */
using UnityEngine;

public class animationEventHandler : MonoBehaviour {

    public TellenoCharacterSound characterSoundReference;
    public characterTrailRendererInstantiator feetTrailRenderer;

    /// <summary>
    /// Each method forwards to a method of the same name, so names stay aligned between the
    /// animation clips and TellenoCharacterSound.
    /// </summary>
    public void runFootStepSound() {
        characterSoundReference.runFootStepSound();
    }

    public void runBackwardFootStepSound()
    {
        characterSoundReference.runBackwardFootStepSound();
    }

    public void walkFootStepSound()
    {
        characterSoundReference.walkFootStepSound();
    }

    public void runLandingFootStepSound()
    {
        characterSoundReference.runLandingFootStepSound();
    }

    public void walkLandingFootStepSound()
    {
        characterSoundReference.walkLandingFootStepSound();
    }

    public void runBackwardLandingFootStepSound()
    {
        characterSoundReference.runBackwardLandingFootStepSound();
    }

    public void idleLandingFootStepSound()
    {
        characterSoundReference.idleLandingFootStepSound();
    }

    /// <summary>
    /// The trail handlers break the same-name pattern: they call showRightFootStep and
    /// showLeftFootStep.
    /// </summary>
    public void rightFootTrailRenderer()
    {
        feetTrailRenderer.showRightFootStep();
    }

    public void leftFootTrailRenderer()
    {
        feetTrailRenderer.showLeftFootStep();
    }
}
