/*
 * Runs a collect-the-stars game around this object. Stars are spawned as children at random points
 * away from the einhorn object. Other code reports each pickup through decreaseStars, and the game
 * counts as finished once collected reaches starsForWin. Until then, Update calls resetstars every
 * frame. resetstars only spawns while no GUI is flagged as shown and only when every star spawned
 * so far has been collected.
 */
using UnityEngine;

public class SpawnMen : MonoBehaviour {
	public int amountOfStars;
	public int starsForWin;
	public GameObject stern;
	public GameObject einhorn;
	public float minSpawndistance;
	
	private int totalstars;
	private int collected;
	private bool finished;
	private int spawnedstars;
	private Vector3 einhornpos;
	private bool guishowd;
	public int radiusTimesThousand = 6000;
	private bool firstclick = true;
	
	// Use this for initialization
	void Start () {
		einhornpos = new Vector3(0,0,0);
		resetstars();
	}
	
	public void Update(){ 
		// The einhorn position is stored once, at the first touch in the Began, Moved or Ended
		// phase, and resetEinhorn restores it later. Until that touch, einhornpos stays at the
		// origin.
		if (Input.touches.Length > 0) {
			if(Input.touches[0].phase == TouchPhase.Began ||
				Input.touches[0].phase == TouchPhase.Moved ||
				Input.touches[0].phase == TouchPhase.Ended) {
				if(firstclick){
					einhornpos = einhorn.transform.position;
					firstclick = false;
				}
			}
		}
		
		// While collected is below starsForWin, resetstars runs every frame. Most frames it spawns
		// nothing, because of its totalstars check.
		if(collected >= starsForWin){
			finished = true;
		}else{
			finished = false;
			resetstars();
		}
	}
	
	/// <summary>
	/// Called once per collected star: one fewer live star and one more collected.
	/// </summary>
	public void decreaseStars(){
		spawnedstars--;
		collected++;
	}
	
	public void guiIsShown(){
		guishowd = true;
	}
	
	public void guiIsHidden(){
		guishowd = false;
	}
	
	public bool getfinished(){
		return finished;
	}
	
	/// <summary>
	/// Makes totalstars equal the live count and zeroes collected. After this, resetstars spawns
	/// again only when no live stars remain.
	/// </summary>
	public void resetcollected(){
		totalstars = spawnedstars;
		collected = 0;
	}
	
	public void destroyAllStars(){
		Transform[] children = GetComponentsInChildren<Transform>();
		foreach (Transform child in children){
			// GetComponentsInChildren also returns this object's own transform, so it is skipped
			// by name. Any child with the same name is skipped as well.
			if(!child.gameObject.name.Equals(gameObject.name)){
				Destroy(child.gameObject);
			}
		}
	}
	
	public void spawnStarAtRandomPosition(){
		// The x offset of each try uses the previous draw, and a fresh draw is made for z. Offsets
		// are the draw divided by 25, so the default 6000 gives under 240 units on each axis, with
		// a random sign.
		int randomrad = Random.Range(0, radiusTimesThousand);
		float dx = 0;
		float dz = 0;
		Vector3 newLocation = new Vector3(0, 0, 0);
		do{
			//create star away from einhorn
				float randomx = randomrad/25.0f;
				randomrad = Random.Range(0, radiusTimesThousand);
				float randomy = randomrad/25.0f;
				newLocation = gameObject.transform.position;
				
				int addorsub = Random.Range(0, 2);
				if(addorsub == 0){
					newLocation.x += randomx;
				}else{
					newLocation.x -= randomx;
				}
				
				addorsub = Random.Range(0, 2);
				if(addorsub == 0){
					newLocation.z += randomy;
				}else{
					newLocation.z -= randomy;
				}
				
				// The loop retries only while both axis distances are under minSpawndistance. A
				// point far enough away on either axis is accepted.
				dx = Mathf.Abs(Mathf.Max(einhorn.transform.position.x, newLocation.x) - Mathf.Min(einhorn.transform.position.x, newLocation.x));
				dz = Mathf.Abs(Mathf.Max(einhorn.transform.position.z, newLocation.z) - Mathf.Min(einhorn.transform.position.z, newLocation.z));
		}while(dx < minSpawndistance && dz < minSpawndistance);
		
		GameObject temp = Instantiate(stern, newLocation, Quaternion.identity) as GameObject;
		temp.transform.localScale = new Vector3(500, 500, 500);
        temp.transform.Find("OlofModell").particleSystem.Emit(15);
        temp.transform.Find("OlofModell").renderer.enabled = true;
		temp.transform.Find("OlofModell").rigidbody.isKinematic = true;
		// Parenting under this object is what lets destroyAllStars find the star.
		temp.transform.parent = gameObject.transform;
		spawnedstars++;
		totalstars++;
	}
	
	public void resetEinhorn(){
		einhorn.transform.position = einhornpos;
		einhorn.transform.rotation = Quaternion.identity;
	}

	/// <summary>
	/// Spawns at most one star per call. Example: total 0, collected 0 spawns one star, which makes
	/// total 1. The next pass sees 1 against 0 and breaks. No further star spawns until that one is
	/// collected.
	/// </summary>
	public void resetstars(){
		if(!finished && !guishowd){
			while(spawnedstars < amountOfStars){
				if(totalstars == collected){
				spawnStarAtRandomPosition();
				}else{
					break;
				}
			}
		}
	}
}
