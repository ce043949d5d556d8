/*
 * Runs the shield-smashing game. The tracking handler calls startGUI, and OnGUI shows the intro.
 * The first touch on the intro allows smashing one second later. Update casts a ray for each new
 * touch and hides any shield it hits. After 14 distinct shields the win text appears, and a touch
 * one second or more later resets all shields and restarts. OnGUI draws only while tracked and
 * while GUINoTracking.showInfo is false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class TouchToDestroy : MonoBehaviour {
	public bool startgui;
	public GameObject arCamera;
	private string[] buttons = {"Ok"};
	public GameObject[] schilder;
	private List<GameObject> zerschlageneSchilder;
	public bool finishGame;
	public AudioClip clip;
	public bool schmettern;
	private bool canTouch;
	private bool isTracked;
	private int zerschlagCounter;
	
	// Use this for initialization
	void Start () {
		arCamera = GameObject.Find("ARCamera");
		Reset();
		finishGame = false;
		schmettern = false;
	}
	
	/// <summary>
	/// Shows every shield in schilder again and empties the hit list. Start runs it, so the list
	/// exists before Update reads it.
	/// </summary>
	void Reset(){
		foreach(GameObject schild in schilder){
			schild.transform.renderer.enabled = true;
		}
		zerschlageneSchilder = new List<GameObject>();
		zerschlagCounter = 0;
	}
	
	void OnGUI(){
		if(isTracked && !arCamera.GetComponent<GUINoTracking>().showInfo ){ 
		if(name.Equals("SchildeTruemmern") || name.Equals("Puzzle")){	
			if(startgui){
				RahmenUndText.Instance.showGUI("Zerschlage die\nSchilde auf\nbeiden Seiten\ndes Schiffes\nvom bösen\nWikinger Olof,\nindem du mit\ndem Finger\ndarauf tippst.","Jetzt starten");
					// Any touch that begins while the intro is drawn closes it. Smashing stays
					// blocked for one more second.
					if(Input.touches.Length != 0){
						if(Input.touches[0].phase == TouchPhase.Began){
					
							startgui = false;
							StartCoroutine(waitForSchmettern(1));
						}
					}
			}else{
				RahmenUndText.Instance.hideGUI();
			}
		
		if(finishGame){
		 	if(name.Equals("SchildeTruemmern")|| name.Equals("Puzzle")){
                RahmenUndText.Instance.showGUI("Klasse! \n Du hast es\n geschafft!","Nochmal");
                if(Input.touches.Length != 0){
                        // canTouch is only set one second after the win, so the touch that hit the
                        // last shield cannot also start the next round.
                        if(Input.touches[0].phase == TouchPhase.Began && canTouch){
                            Reset();
                            finishGame = false;
                            StartCoroutine(waitForSchmettern(1));
                            canTouch = false;
                        }
                }
            }else{
                RahmenUndText.Instance.hideGUI();
            }
		}else{
			RahmenUndText.Instance.hideGUI();
		}
		}
		}
	}

	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began){
				if(name.Equals("SchildeTruemmern")|| name.Equals("Puzzle")){
					if(schmettern){
						Ray ray = Camera.main.ScreenPointToRay(touch.position);
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)){
							// Every object hit whose name contains Schild is hidden on each touch.
							// The list stops a shield from counting twice.
							if(hit.transform.gameObject.name.Contains("Schild")){
								hit.transform.gameObject.transform.renderer.enabled = false;
								if(!zerschlageneSchilder.Contains(hit.transform.gameObject)){
								audio.PlayOneShot(clip);
								Debug.Log("Schild Hit");
								zerschlagCounter++;
								zerschlageneSchilder.Add(hit.transform.gameObject);
						// Fourteen distinct shields end a round. The counter is zeroed and
						// smashing stops, Wait sets finishGame after a zero-second wait, and touch
						// is allowed one second later.
						if(zerschlagCounter == 14){
							Debug.Log("Spiel beenden");
							zerschlagCounter = 0;
							StartCoroutine(Wait(0));
							schmettern = false;
							
							StartCoroutine(waitToEnableTouch(1));
						}
								}
							}
						}
					}
				}
			}
		}
	}

    IEnumerator waitToEnableTouch(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        canTouch = true;
    }

    IEnumerator waitAndSetBool()
    {
        yield return new WaitForSeconds(10);
        startgui = false;
    }
	
	IEnumerator Wait(float seconds){
		yield return new WaitForSeconds(seconds);
		finishGame = true;
	}
	
	IEnumerator waitForSchmettern(float seconds){
		yield return new WaitForSeconds(seconds);
		schmettern = true;
	}
	
	/// <summary>
	/// Sets the intro and tracked flags and zeroes the hit counter. The hit list and hidden shields
	/// are cleared only by Reset.
	/// </summary>
	public void startGUI(bool start, bool track){
		startgui = start;
		isTracked = track;
		zerschlagCounter = 0;
	}
}
