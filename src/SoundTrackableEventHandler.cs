/*
 * Shows or hides the AR content under an image target as tracking comes and goes, and keeps the
 * sound and shield games locked behind two packages. Start finds the AR camera and registers with
 * the TrackableBehaviour, which then calls OnTrackableStateChanged. That method sends DETECTED and
 * TRACKED to OnTrackingFound and every other status to OnTrackingLost. Which game is started or
 * stopped depends only on this GameObject's name. A package counts as unlocked when its
 * PlayerPrefs string equals what Md5.Md5Sum returns for a fixed string.
 */
using UnityEngine;
public class SoundTrackableEventHandler : MonoBehaviour, 

ITrackableEventHandler {
    private TrackableBehaviour mTrackableBehaviour;
	
	// AR Cam
	public GameObject arcamera;
	
    void Start()
    {
		//Get AR Camera
		arcamera = GameObject.Find ("ARCamera");
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        // Registration only happens when a TrackableBehaviour sits on the same GameObject. Without
        // one, no state changes ever reach this handler.
        if (mTrackableBehaviour) {
	        mTrackableBehaviour.RegisterTrackableEventHandler (this);
        }
    }

    /// <summary>
    /// Every status other than DETECTED and TRACKED counts as lost. OnTrackingLost can therefore
    /// run several times without a found in between.
    /// </summary>
    public void OnTrackableStateChanged(TrackableBehaviour.Status 

previousStatus, TrackableBehaviour.Status newStatus)
    {
		//Tracking found
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
			newStatus == TrackableBehaviour.Status.TRACKED) {
						OnTrackingFound ();
				} else {
						OnTrackingLost ();
				}
    }


    /// <summary>
    /// Hides the no-tracking and instruction overlays first. For each package, a locked package
    /// shows its purchase screen and leaves the content hidden. An unlocked package switches on
    /// renderers and colliders and starts the matching game. Puzzle needs no package.
    /// </summary>
    private void OnTrackingFound()
    {
		//Show Guis and remove NoTrackingGUI
		arcamera.GetComponent<GUINoTracking> ().GUIshow = false;
		arcamera.GetComponent<GUIInstruktion> ().GUIshow = false;

        //Bezahlung für AR-Inhalte 
        if(!PlayerPrefs.GetString("sharkyPaket1").Equals(Md5.Md5Sum("sharky@sylarixpaket1"))){
            // The same name lists appear again in the unlocked branches below and in
            // OnTrackingLost. Moving a target to another package means editing every copy.
            if(name.Equals("Schreien")|| name.Equals("GeraeuscheEinsTeil1")||name.Equals("GeraeuscheEinsTeil2")){
            GameObject.Find("MasterSkript").GetComponent<KaufePaket>().showScreen("1");
            }
        }
        if(!PlayerPrefs.GetString("sharkyPaket2").Equals(Md5.Md5Sum("sharky@sylarixpaket2"))){
            if(name.Equals("GeraeuscheZwei")||name.Equals("SchildeTruemmern")){
            GameObject.Find("MasterSkript").GetComponent<KaufePaket>().showScreen("2");
            }
        }

				// The true argument includes inactive children, so every renderer and collider
				// below this object is switched on. The TouchToDestroy intro then starts, and hits
				// are allowed.
				if (name.Equals ("Puzzle")) {
						//Einschalten
						Renderer[] rendererComponents = GetComponentsInChildren<Renderer> (true);
						Collider[] colliderComponents = GetComponentsInChildren<Collider> (true);
		
						// Enable rendering:
						foreach (Renderer component in rendererComponents) {
								component.enabled = true;
						}
		
						// Enable colliders:
						foreach (Collider component in colliderComponents) {
								component.enabled = true;
						}
						// startGUI(true, true) sets the intro and tracked flags and zeroes the hit
						// counter. Setting schmettern lets Update count raycast hits.
						this.gameObject.GetComponent<TouchToDestroy> ().startGUI (true, true);
						this.gameObject.GetComponent<TouchToDestroy> ().schmettern = true;
				}

        if(PlayerPrefs.GetString("sharkyPaket1").Equals(Md5.Md5Sum("sharky@sylarixpaket1"))){
            if(name.Equals("Schreien")|| name.Equals("GeraeuscheEinsTeil1")||name.Equals("GeraeuscheEinsTeil2")){
                //Einschalten
                Renderer[] rendererComponents = GetComponentsInChildren<Renderer> (true);
                Collider[] colliderComponents = GetComponentsInChildren<Collider> (true);
                
                // Enable rendering:
                foreach (Renderer component in rendererComponents) {
                    component.enabled = true;
                }
                
                // Enable colliders:
                foreach (Collider component in colliderComponents) {
                    component.enabled = true;
                }
                // Every target in package 1 uses the GUITon sound game.
                this.gameObject.GetComponent<GUITon>().startGUI(true,true);
            }
        }

        if(PlayerPrefs.GetString("sharkyPaket2").Equals(Md5.Md5Sum("sharky@sylarixpaket2"))){
            if(name.Equals("GeraeuscheZwei")||name.Equals("SchildeTruemmern")){
                //Einschalten
                Renderer[] rendererComponents = GetComponentsInChildren<Renderer> (true);
                Collider[] colliderComponents = GetComponentsInChildren<Collider> (true);
                
                // Enable rendering:
                foreach (Renderer component in rendererComponents) {
                    component.enabled = true;
                }
                
                // Enable colliders:
                foreach (Collider component in colliderComponents) {
                    component.enabled = true;
                }

                // Package 2 mixes two games: GeraeuscheZwei uses GUITon, and SchildeTruemmern uses
                // TouchToDestroy.
                if(name.Equals("GeraeuscheZwei")){
                    this.gameObject.GetComponent<GUITon>().startGUI(true,true);
                }
                if(name.Equals("SchildeTruemmern")){
                    this.gameObject.GetComponent<TouchToDestroy>().startGUI(true,true);
                    this.gameObject.GetComponent<TouchToDestroy>().schmettern = true;
                }
            }
        }

        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
    }
      
    /// <summary>
    /// Hides the purchase screen for a locked package, brings back both camera overlays and
    /// switches off all renderers and colliders below this object. It then stops the game script
    /// chosen by name.
    /// </summary>
    private void OnTrackingLost()
    {
        //Bezahlung für AR-Inhalte 
        if (!PlayerPrefs.GetString ("sharkyPaket1").Equals (Md5.Md5Sum ("sharky@sylarixpaket1"))) { 
						if (name.Equals ("Schreien") || name.Equals ("GeraeuscheEinsTeil1") || name.Equals ("GeraeuscheEinsTeil2")) {
								GameObject.Find ("MasterSkript").GetComponent<KaufePaket> ().hideScreen ();
						}
				}
        if(!PlayerPrefs.GetString("sharkyPaket2").Equals(Md5.Md5Sum("sharky@sylarixpaket2"))){ 
            if(name.Equals("GeraeuscheZwei")||name.Equals("SchildeTruemmern")){
             GameObject.Find("MasterSkript").GetComponent<KaufePaket>().hideScreen();
            }
        }

        // Unlike the found path, rendering and colliders are switched off for every target,
        // whether its package is unlocked or not.
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer> (true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        arcamera.GetComponent<GUINoTracking> ().GUIshow = true;
        arcamera.GetComponent<GUIInstruktion> ().GUIshow = true;
        // Disable rendering:
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = false;
        }
        
        // Disable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = false;
        }
        
        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");

        // GeraeuscheZwei is in this list, so its GUITon is stopped. Schreien also blocks touches
        // on AnschreienLuB.
        if(name.Equals("Schreien")|| name.Equals("GeraeuscheEinsTeil1")||name.Equals("GeraeuscheEinsTeil2")||name.Equals("GeraeuscheZwei")){
            this.gameObject.GetComponent<GUITon>().startGUI(false,false);
            if(name.Equals("Schreien")){
                this.gameObject.GetComponent<AnschreienLuB>().canTouch = false;
            }
        }else if(name.Equals("SchildeTruemmern")||name.Equals("Puzzle")){
            // Clears intro, hit permission and the win flag together, so the next detection starts
            // again from the intro.
            this.gameObject.GetComponent<TouchToDestroy>().startGUI(false,false);
            this.gameObject.GetComponent<TouchToDestroy>().schmettern = false;
            this.gameObject.GetComponent<TouchToDestroy>().finishGame = false;
        }

        // GUINoTracking.activate is set on every loss, after the camera null check.
        if(arcamera){
        arcamera.GetComponent<GUINoTracking>().activate = true;
        }
    }
}
