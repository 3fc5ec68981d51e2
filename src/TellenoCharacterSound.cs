/*
 * Plays footstep sounds at a random pitch and a fixed volume when its public methods are called.
 * Each frame it picks the sand or tarmac clip from the character's terrain flag.
 */
using UnityEngine;

public class TellenoCharacterSound : MonoBehaviour
{
	public AudioClip tarmacFootStepSoundFile;    //Sound Variables
	
	public AudioClip sandFootStepSoundFile;
	public AudioSource footStepAudioSource;

	public TellenoCharacter characterReference;
	
	private float rand = -1f;

	public void runFootStepSound(){
		playOneShot(footStepAudioSource, 70, 80, 0.25f);
	}
	
	public void runBackwardFootStepSound(){
		playOneShot(footStepAudioSource, 80, 90, 0.35f);
	}
	
	public void walkFootStepSound(){
		playOneShot(footStepAudioSource, 55, 65, 0.15f);
	}
	
	public void runLandingFootStepSound(){
		playOneShot(footStepAudioSource, 100, 110, 0.45f);
	}
	
	public void walkLandingFootStepSound(){
		playOneShot(footStepAudioSource, 110, 120, 0.45f);
	}
	
	public void runBackwardLandingFootStepSound(){
		playOneShot(footStepAudioSource, 110, 120, 0.5f);
	}
	
	public void idleLandingFootStepSound(){
		playOneShot(footStepAudioSource, 110, 120, 0.4f);
	}
	
	void playOneShot(AudioSource sound, int minPitch,int maxPitch, float volume){
		if(!sound.isPlaying) {
			// Integer Range excludes the max, so 70 and 80 give 70 to 79 and a pitch of 0.70 to
			// 0.79; a call made while the source is still playing is dropped.
			rand = UnityEngine.Random.Range(minPitch, maxPitch);
			sound.pitch = rand/100;
			sound.volume = volume;
			sound.Play();
		}
	}
	
	private void swapAudioSound(){
		// The clip changes only between steps, so a step that is playing is not cut off.
		if(!footStepAudioSource.isPlaying){
			//check the terrain
			if(characterReference.onTerrain) {
				if(footStepAudioSource.clip != sandFootStepSoundFile){
					footStepAudioSource.clip = sandFootStepSoundFile;
				}
			}
			else {
				if(footStepAudioSource.clip != tarmacFootStepSoundFile){
					footStepAudioSource.clip = tarmacFootStepSoundFile;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		swapAudioSound();
	}

}
