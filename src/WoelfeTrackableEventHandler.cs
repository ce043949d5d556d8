/*
 * Shows the wolf scene when its image target is tracked and the second package is unlocked, and
 * shows that package's purchase screen when it is locked. Start registers with the
 * TrackableBehaviour and then runs OnTrackingLost at once. The content therefore starts hidden,
 * with the scripts below it disabled until the first detection. Found and lost both drive
 * WoelfeVertreiben through startGUI and play or stop this object's looping audio.
 */
using UnityEngine;
using System.Linq;

public class WoelfeTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    private TrackableBehaviour mTrackableBehaviour;
	
	//AR Kamera
	public GameObject arcamera;
	
	void Start()
    {
		//Get AR Camera
		arcamera = GameObject.Find ("ARCamera");
		setQualityToIos();
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
		// This call needs the ARCamera and MasterSkript objects, with their components, to already
		// exist when Start runs.
		OnTrackingLost();
		arcamera = GameObject.Find ("ARCamera");
    }
	
    public void OnTrackableStateChanged(                
                                TrackableBehaviour.Status previousStatus,
                                TrackableBehaviour.Status newStatus)
    {
		//Tracking found
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED) {
						OnTrackingFound();
				} else {
						OnTrackingLost();
				}
    }
	
	
	private void setQualityToIos(){
	}

    private void OnTrackingFound()
    {
		//Show Guis and remove NoTrackingGUI
		arcamera.GetComponent<GUINoTracking> ().GUIshow = false;
		arcamera.GetComponent<GUIInstruktion> ().GUIshow = false;
		
	//Bezahlung für Woelfe
		if(PlayerPrefs.GetString("sharkyPaket2").Equals(Md5.Md5Sum("sharky@sylarixpaket2"))){
		
		//Audio Hinzufügen
		if(audio){
		audio.loop = true;
		audio.volume = 0.3f;
		audio.Play();
		}
		
		// Without the true argument these lookups return only active children.
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		// Every script below is switched on again, including those the lost handler switched off,
		// before rendering is restored.
		MonoBehaviour[] allScripts = GetComponentsInChildren<MonoBehaviour>();
		
		this.gameObject.GetComponent<WoelfeVertreiben>().startGUI(true,true);

        //Activate ARContent Childs
        foreach (MonoBehaviour script in allScripts)
        {
            script.enabled = true;
        }

        // GetComponents looks only at this object, not its children. The same loop runs on the
        // lost path.
        ImageTargetBehaviour[] trackables = GetComponents<ImageTargetBehaviour>();
		foreach (ImageTargetBehaviour tracks in trackables)
		{
			tracks.enabled = true;
		}

        // Enable rendering:
        foreach (Renderer component in rendererComponents)
        {
            // Renderers on objects named dummy, or whose names contain Reparatur or Feuerholz,
            // stay hidden on detection.
            if (!component.gameObject.name.Equals("dummy") && !component.gameObject.name.Contains("Reparatur") && !component.gameObject.name.Contains("Feuerholz"))
            {
                component.enabled = true;
            }
        }

        // Enable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = true;
        }
	}else{
		// When the package is locked, only the purchase screen appears. The camera overlays were
		// already hidden above.
		GameObject.Find("MasterSkript").GetComponent<KaufePaket>().showScreen("2");
		}

		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
    }
      
    private void OnTrackingLost()
    {
		// hideScreen runs on every loss, whether or not the package is unlocked.
		GameObject.Find("MasterSkript").GetComponent<KaufePaket>().hideScreen();
		//Audio stoppen
		if(audio){
			audio.Stop();
		}
		
		this.gameObject.GetComponent<WoelfeVertreiben>().startGUI(false,false);
		this.gameObject.GetComponent<WoelfeVertreiben>().showWinScreen = false;
		
		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		MonoBehaviour[] allScripts = GetComponentsInChildren<MonoBehaviour>();
		
        arcamera.GetComponent<GUINoTracking>().GUIshow = true;
		arcamera.GetComponent<GUIInstruktion> ().GUIshow = true;
		foreach (MonoBehaviour script in allScripts)
        {
            // Scripts of the four listed types stay enabled. Every other MonoBehaviour below and
            // on this object is switched off, this handler included.
            if(!(script is SoundTrackableEventHandler) && !(script is DefaultHandler) && !(script is ImageTarget) && !(script is ImageTargetBehaviour)){
		         script.enabled = false;
            }
        }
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

        ImageTargetBehaviour[] trackables = GetComponents<ImageTargetBehaviour>();
        foreach (ImageTargetBehaviour tracks in trackables)
        {
            tracks.enabled = true;
        }

        if(arcamera){
        arcamera.GetComponent<GUINoTracking>().activate = true;
        }
        
        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
    }
}
