/*
 * Plays character animator states under a priority rule and switches the bool-driven locomotion
 * states. Start builds the name-to-priority table that play and getNameOfCurrentlyPlayingAnimation
 * search by linear scan, so it must run before either is called. State checks look only at
 * animator layer 0.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class TellenoCharAnimation : MonoBehaviour {
	public Animator charAnimator;
	
	/// <summary>
	/// goToThisAnimation treats these bool parameters as one exclusive group; a name outside this
	/// array sets every one of them false.
	/// </summary>
	string[] boolParamNames = new string[]{"idle", "run", "walk", "runBackward"
		, "jump", "sitting_idle_1", "sitting_idle_2", "Male_Sitting_Pose"};
	
	struct characterAnimation {
		public string animationName;
		/// <summary>
		/// Lower numbers win: jumps are 1, everything else 2.
		/// </summary>
		public int priorty;
	};
	
	System.Collections.Generic.List<characterAnimation> characterAnimationFullList;
	
	void Start () {
		characterAnimationFullList = new System.Collections.Generic.List<characterAnimation> ();
		
		characterAnimation myAnimation;
		
		myAnimation.animationName = animationNames.idle ();
		myAnimation.priorty = 2;
		
		characterAnimationFullList.Add (myAnimation);//1
		
		myAnimation.animationName = animationNames.run_to_stop ();
		myAnimation.priorty = 2;
		characterAnimationFullList.Add (myAnimation);//2
		
		myAnimation.animationName = animationNames.running ();
		myAnimation.priorty = 2;
		characterAnimationFullList.Add (myAnimation);//3
		
		
		myAnimation.animationName = animationNames.walking ();
		myAnimation.priorty = 2;
		characterAnimationFullList.Add (myAnimation);//4
		
		myAnimation.animationName = animationNames.running_backward ();
		myAnimation.priorty = 2;
		characterAnimationFullList.Add (myAnimation);//5
		
		myAnimation.animationName = animationNames.jump_backward ();
		myAnimation.priorty = 1;
		characterAnimationFullList.Add (myAnimation);//6
		
		myAnimation.animationName = animationNames.jump_1 ();
		myAnimation.priorty = 1;
		characterAnimationFullList.Add (myAnimation);//7
		
		myAnimation.animationName = animationNames.jump ();
		myAnimation.priorty = 1;
		characterAnimationFullList.Add (myAnimation);//8
		
		myAnimation.animationName = animationNames.jumping ();
		myAnimation.priorty = 1;
		characterAnimationFullList.Add (myAnimation);//9
		
		myAnimation.animationName = animationNames.driving ();
		myAnimation.priorty = 2;
		characterAnimationFullList.Add (myAnimation);//10
		
		myAnimation.animationName = animationNames.sitting_idle ();
		myAnimation.priorty = 2;
		characterAnimationFullList.Add (myAnimation);//11
		
		myAnimation.animationName = animationNames.sitting_idle_1 ();
		myAnimation.priorty = 2;
		characterAnimationFullList.Add (myAnimation);//12
		
		myAnimation.animationName = animationNames.sitting_idle_2 ();
		myAnimation.priorty = 2;
		characterAnimationFullList.Add (myAnimation);//13
		
		myAnimation.animationName = animationNames.Male_Sitting_Pose ();
		myAnimation.priorty = 2;
		characterAnimationFullList.Add (myAnimation);//14
	}
	
	public void play(string animationName) {
		// Starts the state only when it is not already playing and its priority number is no
		// higher than the current one's. Example: with running (2) playing, play(jump) gives 1 <=
		// 2 and starts; with jump (1) playing, play(idle) gives 2 <= 1 and is refused until the
		// jump ends. If no listed state is playing, the current priority is -1, so listed states
		// are refused and only unlisted names, also -1, get through.
		if ((!isThisAnimationPlaying (animationName)) && ((getAnimationPriorty (animationName)) <= (getAnimationPriorty(getNameOfCurrentlyPlayingAnimation())))) {
			charAnimator.Play(animationName);
		}
	}
	
	public bool isThisAnimationPlaying(string animationName) {
		if (charAnimator.GetCurrentAnimatorStateInfo (0).IsName (animationName)) {
			return true;
		} else {
			return false;
		}
	}
	
	int getAnimationPriorty(string animationName) {
		for (int i = 0; i < characterAnimationFullList.Count; i++) {
			if (characterAnimationFullList[i].animationName.Equals(animationName)){
				return characterAnimationFullList[i].priorty;
			}
		}
		// Returns -1 for unknown names, and also for the empty string that
		// getNameOfCurrentlyPlayingAnimation returns.
		return -1;
	}
	
	public string getNameOfCurrentlyPlayingAnimation() {
		for (int i = 0; i < characterAnimationFullList.Count; i++) {
			// The first match in list order wins.
			if(isThisAnimationPlaying(characterAnimationFullList[i].animationName)){
				return characterAnimationFullList[i].animationName;
			}
		}
		return string.Empty;
	}
	
	public bool isJumping () {
		if ((isThisAnimationPlaying (animationNames.jump_backward ())) || (isThisAnimationPlaying (animationNames.jump ())) || (isThisAnimationPlaying (animationNames.jumping ())) || (isThisAnimationPlaying (animationNames.jump_1 ()))) {
			return true;
		} else {
			return false;
		}
	}

	public void playJump() {
		if (isThisAnimationPlaying (animationNames.running ())) {
			play (animationNames.jump());
		} else if (isThisAnimationPlaying (animationNames.walking ())) {
			play (animationNames.jump_1());
		} else if (isThisAnimationPlaying (animationNames.idle ())) {
			// From idle the jump goes through the jump bool instead of play; goToThisAnimation
			// clears it again.
			charAnimator.SetBool("jump", true);
		} else if (isThisAnimationPlaying (animationNames.running_backward ())) {
			play (animationNames.jump_backward());
		}
	}

	public float getNormalizedTime() {
		return charAnimator.GetCurrentAnimatorStateInfo (0).normalizedTime;
	}

	public void goToThisAnimation(string name) {
		charAnimator.SetBool ("jump", false);
		// Skipped when the target bool is already set, so repeated calls from drag input do not
		// rewrite the parameters.
		if (! (charAnimator.GetBool (name))) {
			for (int i = 0; i < boolParamNames.Length; i++) {
				if (name.Equals (boolParamNames[i])) {
					charAnimator.SetBool (boolParamNames[i], true);
				} else {
					charAnimator.SetBool(boolParamNames[i], false);
				}
			}
		}
	}
}
