/*
 * Runs the wolf-chasing game. Each touch that begins on a comb named WolfKamm1 or WolfKamm2 plays
 * that comb's clip and counts a click. Every eighth click hides one wolf and blocks clicks for
 * four seconds. When the last wolf is gone, the win screen appears one second later. A touch on
 * the win screen shows all wolves again and closes it two seconds later. OnGUI draws only after
 * startGUI has marked the target as tracked, and while GUINoTracking.showInfo is false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class WoelfeVertreiben : MonoBehaviour {
	public GameObject arCamera;
	public GameObject[] kaemme;
	public bool startgui;
	public bool showWinScreen;
	public GameObject[] woelfe;
	private int wolf1;
	private int wolf2;
	public AudioClip sound;
	public AudioClip kamm1;
	public AudioClip kamm2;
	
	private bool canClick;
	
	private int clicks;
	
	
	private bool isTracked;
	
	/// <summary>
	/// Holds the wolves still standing, in woelfe order. Start fills it, and the intro and replay
	/// touches clear and refill it.
	/// </summary>
	private List<Transform> wolfHash = new List<Transform>();
	
	// Use this for initialization
	void Start () {
		arCamera = GameObject.Find("ARCamera");
		
		foreach(GameObject wolf in woelfe){
       		 Debug.Log("Adding: " + wolf.name);
        	AddTarget(wolf.transform);
		}
		showWinScreen = false;
		canClick = true;
	}
	
	void Update () {
		foreach (Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began && !showWinScreen && canClick){
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit)){
					if(hit.transform.gameObject.name.Contains("WolfKamm2") || hit.transform.gameObject.name.Contains("WolfKamm1")){
						clicks++;
						// The test for 1 runs first, so a name containing both digits plays kamm1.
						if(hit.transform.gameObject.name.Contains("1")){
							audio.PlayOneShot(kamm1);
						}else if(hit.transform.gameObject.name.Contains("2")){
							audio.PlayOneShot(kamm2);
						}
					}
				}
			}
			// The check runs after every touch, so clicks cannot pass 8 without being seen, even
			// with several touches in one frame.
			Debug.Log("Clicks: " + clicks);
			if(clicks == 8){
				clicks = 0;
				Debug.Log("Zwanzig Voll Voll");
				// The last list index is also used to index woelfe, so wolves vanish from the end
				// backwards. Example with 3 wolves: indexes 2, 1 and 0 go at clicks 8, 16 and 24,
				// and then the list is empty.
				removeArray(wolfHash.Count-1);
				canClick = false;
				StartCoroutine(waitAndSetClick());
			}
		}
    }
		
		void OnGUI(){
		if(isTracked && !arCamera.GetComponent<GUINoTracking>().showInfo ){ 
			if(startgui){
				RahmenUndText.Instance.showGUI("Vertreibe die\nWölfe mit\neiner schaurigen\nKamm-Melodie!\nKlicke dafür\ndie Kämme an.","Jetzt starten");
					if(Input.touches.Length != 0){
						if(Input.touches[0].phase == TouchPhase.Began){
					
							startgui = false;
							// Clearing first matters because Start already filled the list.
							// Without it, each wolf would be listed twice and need twice the
							// clicks.
							wolfHash.Clear();
							foreach(GameObject wolf in woelfe){
								wolf.renderer.enabled = true;
								AddTarget(wolf.transform);
							}
						}
					}
			}else{
				RahmenUndText.Instance.hideGUI();
			}
			if(showWinScreen){
                RahmenUndText.Instance.showGUI("Klasse! \n Du hast es\n geschafft!","Nochmal");
					if(Input.touches.Length != 0){
						if(Input.touches[0].phase == TouchPhase.Began && canClick){
							//Enable again
							canClick = false;
							StartCoroutine(waitToEnableWinScreen());
							wolfHash.Clear();
							foreach(GameObject wolf in woelfe){
								wolf.renderer.enabled = true;
								AddTarget(wolf.transform);
							}
						}
					}
			}else{
				RahmenUndText.Instance.hideGUI();
			}
		}
	}
	
	public void AddTarget(Transform wolf)
    {
        wolfHash.Add(wolf);
    }
	
	private void removeArray(int pos){
		// A negative position, which is what an empty list gives, does nothing.
		if(pos >= 0){
			Debug.Log("Removing: " + woelfe[pos].name + " HashCount Before: " + wolfHash.Count);
			woelfe[pos].renderer.enabled = false;
		
			wolfHash.RemoveAt(pos);
		
			audio.PlayOneShot(sound);
		
			// Emptying the list shows the win screen and allows clicks again one second later.
			if(wolfHash.Count == 0){
			StartCoroutine(waitForFinish(1));
			}
		}
	}
	
	public static void MyDelay(int seconds) {
  		System.DateTime dt = System.DateTime.Now + System.TimeSpan.FromSeconds(seconds);
  		while (System.DateTime.Now < dt);
	}
	
	IEnumerator waitAndSetBool()
    {
        yield return new WaitForSeconds(10);
        startgui = false;
    }

	IEnumerator waitForFinish(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		showWinScreen = true;
		canClick = true;
	}
	
	IEnumerator waitAndSetClick(){
		yield return new WaitForSeconds(4);
		canClick = true;
	}

	IEnumerator waitToEnableWinScreen()
	{
		yield return new WaitForSeconds(2);
		showWinScreen = false;
		canClick = true;
	}
	
	public void startGUI(bool start, bool track){
		startgui = start;
		isTracked = track;
	}
}
