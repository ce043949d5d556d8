/*
 * Runs a rope-cutting minigame in which each tap whose raycast hits the sharky object plays a
 * cutting animation. The visible rope model advances through the phase objects when the tap count
 * reaches 2, 5 and 8. fillHash collects sharky's animation states once in Start, and PlayAnimation
 * picks one of them by index while blocking taps until it ends. After the eighth tap, finishGame
 * shows the cut rope, plays the final animation, sets didIt three seconds later, and sets clicks
 * to -1 so further taps are ignored until enableRenderers resets it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeilSchneiden : MonoBehaviour {
	
	public bool didIt;
	
	int clicks;
	
	int maxphase1;
	int maxphase2;
	int maxphase3;
	
	private HashSet<AnimationState> hashset = new HashSet<AnimationState>();
	
	public GameObject sharky;
	public GameObject phase1;
	public GameObject phase2;
	public GameObject phase3;
	public GameObject phase4p1;
	public GameObject phase4p2;
	public GameObject messer;
	
	private AnimationState[] stateArray;
	public AudioClip clip;
	
	private bool canClick = true;
	
	void Start () {
		reset();
		// Tap thresholds: phase1 shows for 0–1 taps, phase2 from 2, phase3 from 5, and the round
		// ends at 8.
		maxphase1 = 2;
		maxphase2 = 5;
		maxphase3 = 8;
		fillHash();
		canClick = true;
	}
	
	void reset(){
		clicks = 0;
		didIt = false;
	}
	
	
	public void enableRenderers(){
		reset();
		StartCoroutine(PlayAnimation("SHARKYGREIFTSEIL"));
		phase1.renderer.enabled = true;
		phase2.renderer.enabled = false;
		phase3.renderer.enabled = false;
		phase4p1.renderer.enabled = false;
		phase4p2.renderer.enabled = false;
	}

	void Update () {

		foreach (Touch t in Input.touches)
		{
				// canClick is false while PlayAnimation waits for a clip to end, so taps made
				// during an animation are dropped.
				if(t.phase == TouchPhase.Began && canClick){
					Ray touchRay = Camera.main.ScreenPointToRay (t.position);
					RaycastHit touchHit;
					if(Physics.Raycast(touchRay, out touchHit)){
						if(touchHit.transform.gameObject == sharky){
							Debug.Log("SHARKY GETROFFEN");
								// A value of -1 marks a finished round, in which taps no longer
								// count.
								if(clicks < maxphase3 && clicks != -1){
									StartCoroutine(PlayAnimation("SCHNEIDEN"));
									clicks ++;
									Debug.Log("Clicks "+clicks);
								}
									// This check runs after the increment. For example, the second
									// hit makes clicks 2, which swaps phase1 for phase2.
									if(clicks == maxphase1 && clicks != -1){
									Debug.Log("PHASE EINS BEENDET");
									phase2.renderer.enabled = true;
									phase1.renderer.enabled = false;
									}else if(clicks == maxphase2 && clicks != -1){
												Debug.Log("PHASE ZWEI BEENDET");
									phase3.renderer.enabled = true;
									phase2.renderer.enabled = false;
									}else if(clicks == maxphase3 && clicks != -1){
								  			finishGame();
									}
						}
					}
				}
		}
	}
	
	
	
	void finishGame(){
		Debug.Log("PHASE DREI BEENDET");
		// Stops the running cut animation, and any other coroutine such as an earlier Wait, before
		// the final animation starts.
		StopAllCoroutines();
		phase4p1.renderer.enabled = true;
		phase4p2.renderer.enabled = true;
		StartCoroutine(PlayAnimation("SEILISTDURCH"));
		phase3.renderer.enabled = false;
		StartCoroutine(Wait(3));
		clicks = -1;
	}
	
	void fillHash(){
		// Each Animation resizes stateArray to its clip count and copies in the shared hashset,
		// skipping state names that contain "Queued". PlayAnimation's indices therefore follow the
		// HashSet's enumeration order.
		foreach(Animation anim in sharky.GetComponentsInChildren<Animation>(false)){
			stateArray = new AnimationState[anim.GetClipCount()];
				foreach(AnimationState state in anim){
					if(!state.name.Contains("Queued")){
						hashset.Add(state);
					}
				}
				hashset.CopyTo(stateArray);
		}
	}           
	
	System.Collections.IEnumerator PlayAnimation(string clipName)
    {
		Debug.Log("******** PLAYANIMATION METHODE*********");
		int zahl = 0;
		// Maps the clip name to index 0, 1 or 2 in stateArray. An unknown name stays at 0. The
		// clip that plays is stateArray[zahl], not one looked up by clipName.
		if(clipName == "SHARKYGREIFTSEIL"){
			zahl = 0;
		}else if(clipName == "SCHNEIDEN"){
			zahl = 1;
		}else if(clipName == "SEILISTDURCH"){
			zahl = 2;
		}
	
		foreach(Animation anim in sharky.GetComponentsInChildren<Animation>(false)){
			// stop, falls es läuft
			anim.Rewind();
			anim.Stop();
				
			if(anim.GetClipCount() > 0)
			{
				Debug.Log("PLAYING: "+stateArray[zahl].name);
				canClick = false;
				// The knife particles and sound play only for indices 1 and 2, never for the grab
				// animation at index 0.
				if(zahl != 0){
				messer.particleSystem.Play();
				}
				anim.Play(stateArray[zahl].name);
				if(zahl != 0){
				audio.PlayOneShot(clip);
				}
				Debug.Log("Animationslänge "+anim[stateArray[zahl].name].length);
				
      			// Waits the clip's full length before stopping the audio and allowing taps again.
      			// With several Animations, their clips play one after another.
      			yield return new WaitForSeconds(anim[stateArray[zahl].name].length);
				audio.Stop();
      			canClick = true;
		                               
				Debug.Log("ANIMATION!");
			}
		}
		yield return new WaitForSeconds(3f);
    }

 	System.Collections.IEnumerator Wait(float seconds)
    {
		Debug.Log("waiting");
        yield return new WaitForSeconds(seconds);
            // Set after the delay. SeilTrackableEventHandler clears it when tracking is lost.
            didIt = true;
        Debug.Log("wait end");
    }
}
