/*
 * Runs the content attached to this target when the AR tracker finds it and the stored purchase
 * value matches. It starts looping audio, enables child scripts, renderers and box colliders,
 * resets the einhorn mover and the spawner's stars, shows the start dialog and marks the water as
 * tracked. Without the purchase, it shows the KaufePaket screen for package "1". Start registers
 * with the sibling TrackableBehaviour and then calls OnTrackingLost directly, so the content
 * starts hidden. On loss, it stops the audio, disables the same components except the tracking
 * ones, resets the collected count and restores the start dialog.
 */
using UnityEngine;

public class OlofEventHandler : MonoBehaviour, ITrackableEventHandler {
    private TrackableBehaviour mTrackableBehaviour;
    public GameObject spawner;
    public GameObject einhorn;
    public GameObject arcamera;
    public AudioClip hintergrundmusik;
    
    // Use this for initialization
    void Start () {
        // Both tracking methods return at once when ARCamera is not found, and that includes the
        // call at the end of Start.
        arcamera = GameObject.Find("ARCamera");
        setQualityToIos();
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour) {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        OnTrackingLost();

    }
    
    public void OnTrackableStateChanged(
        TrackableBehaviour.Status previousStatus,
        TrackableBehaviour.Status newStatus) {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED) {
            OnTrackingFound();
        }
        else {
            OnTrackingLost();
        }
    }

    private void setQualityToIos() {
    }

    private void OnTrackingFound() {
        if (arcamera == null){
            return;
        }
        arcamera.GetComponent<GUINoTracking>().cancelAllGUI();
        
        if (PlayerPrefs.GetString("sharkyPaket1").Equals(Md5.Md5Sum("sharky@die_etagenpaket1"))) {
            this.audio.loop = true;
            this.audio.mute = false;
            this.audio.Play();
            
            // Without the includeInactive argument, only components on active children are
            // collected, and only BoxCollider colliders are toggled.
            Renderer[] components = GetComponentsInChildren<Renderer>();
            Collider[] colliderComponents = GetComponentsInChildren<BoxCollider>();
            MonoBehaviour[] scripts = GetComponentsInChildren<MonoBehaviour>();


            // Enable rendering:
            foreach (MonoBehaviour component in scripts) {
                component.enabled = true;
            }
            foreach(Renderer component in components) {
                component.enabled = true;
            }
            
            // Enable colliders:
            foreach (Collider component in colliderComponents) {
                component.enabled = true;
            }
            // This puts the mover back on einhornCube's pose every time the target reappears.
            einhorn.GetComponent<MoveObject>().resetPosition();
            spawner.GetComponent<SpawnMen>().resetstars();
            
            gameObject.GetComponent<OlofGUI>().startGUI(true, true);
            gameObject.transform.FindChild("Wasser").gameObject.GetComponentInChildren<ChangeOffset>().setTracked(true);

        } else {
             GameObject.Find("MasterSkript").GetComponent<KaufePaket>().showScreen("1");
        }
        
        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
    }
    
    private void OnTrackingLost() {
        if (arcamera == null){
            return;
        }
        GameObject.Find("MasterSkript").GetComponent<KaufePaket>().hideScreen();

        gameObject.GetComponent<OlofGUI>().startGUI(false, false);
        arcamera.GetComponent<GUINoTracking>().activate = true;
        this.audio.Stop();
        Renderer[] components = GetComponentsInChildren<Renderer>();
        Collider[] colliderComponents = GetComponentsInChildren<BoxCollider>();
        MonoBehaviour[] scripts = GetComponentsInChildren<MonoBehaviour>();
        gameObject.transform.FindChild("Wasser").gameObject.GetComponentInChildren<ChangeOffset>().setTracked(false);
        
        // Disable rendering:
        foreach (MonoBehaviour component in scripts) {
            // All other scripts on this object and its active children are disabled, OlofGUI
            // included, so its OnGUI stops drawing until the next find.
            if (!(component is SoundTrackableEventHandler) && !(component is OlofEventHandler) && !(component is ImageTarget) && !(component is ImageTargetBehaviour)){
                
                component.enabled = false;
            }
        }
        foreach (Renderer component in components) {
            component.enabled = false;
        }
        
        // Disable colliders:
        foreach(Collider component in colliderComponents) {
            component.enabled = false;
        }

        spawner.GetComponent<SpawnMen>().resetcollected();
        // resetCoroutine stops OlofGUI's coroutines and sets startgui again, so the start dialog
        // shows on the next find.
        gameObject.GetComponentInChildren<OlofGUI>().resetCoroutine();

    }
    
}
