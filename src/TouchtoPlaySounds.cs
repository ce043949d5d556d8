/*
 * Plays a comb's sound and particle effect when a touch begins on an object whose name contains
 * Kamm. This needs cantouch to be true and no game-over screen to be up. playSoundAndWait waits
 * 1.5 seconds and then plays the combs in orderlist one second apart before allowing touch.
 * waitToEnableTouch allows touch after a given delay. finishGame is cleared on the first Update
 * and on the first Update after each reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class TouchtoPlaySounds : MonoBehaviour {
//Bestählerne Kämme
	public bool cantouch;
	
	public GameObject[] kaemme;
	public bool start;
	public bool GameoverScreen;
	public bool finishGame;
	private int clickedright;
	
	//Cheat
	public bool cheat;
	
	public List<int> orderlist;

    public GameObject centerparticle;
	
	// Use this for initialization
	void Start () {
		start = true;
		GameoverScreen = false;
		finishGame = false;
		clickedright = 0;
		orderlist = new List<int>();
		cantouch = false;
	}
    void Update () {
		if(start){
			finishGame = false;
			start = false;
		}
		foreach (Touch touch in Input.touches) {
			// Touches that begin while GameoverScreen is set are ignored completely.
			if(touch.phase == TouchPhase.Began && !GameoverScreen){
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit)){
					if(hit.transform.gameObject.name.Contains("Kamm") && cantouch){
						Debug.Log("Kamm Touched");
						hit.transform.gameObject.audio.Play();
                        hit.transform.gameObject.particleSystem.Play();
					}
				}
			}
		}
    }

	IEnumerator playSoundAndWait(){
		
		yield return new WaitForSeconds(1.5f);
		
		// Each entry is an index into kaemme, so every value must lie within that array.
		foreach(int i in orderlist){
			Debug.Log("Spiele Sound");
			kaemme[i].audio.Play();
            kaemme[i].particleSystem.Play();
			yield return new WaitForSeconds(1f);
		}
		
		cantouch = true;
	}
	
	IEnumerator waitForGameOver(float seconds)
	{
		Debug.Log("waiting");
		yield return new WaitForSeconds(seconds);
		GameoverScreen = true;
		Debug.Log("wait end");
	}
	
	public void reset(){
		start = true;
		GameoverScreen = false;
	}
	
	private void controlFinish(){
		if(clickedright==5){
			StartCoroutine(waitForFinish(.5f));
			
		}else if(clickedright <20){
			finishGame = false;
		}
	}
	
	IEnumerator waitForFinish(float seconds)
	{
		Debug.Log("waiting");
		yield return new WaitForSeconds(seconds);
		finishGame = true;
		Debug.Log("wait end");
	}

	public IEnumerator waitToEnableTouch(float seconds)
	{
		Debug.Log("waiting");
		yield return new WaitForSeconds(seconds);
		cantouch = true;
		Debug.Log("wait end");
	}
}
