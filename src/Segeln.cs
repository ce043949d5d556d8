/*
 * Moves a boat toward the point the player touches on a horizontal plane, but only while
 * EventHandlerOffset on the grandparent reports isTracked. Start scales every speed and distance
 * setting by sizeFactor and passes the start position to CollideWithLand under the "Karte"
 * sibling. Update projects the first touch onto a plane at the boat's height, stores the hit as
 * the target, and steps the boat toward it once for each accepted touch. OnGUI uses RahmenUndText
 * to show the instructions, a success screen or a sunk screen, driven by the public startgui,
 * finishGame and resetGame flags. A tap on either end screen restarts the boat from the pose saved
 * in Start.
 */
using UnityEngine;
using System.Collections;

public class Segeln : MonoBehaviour {
	public float walkSpeed = 27f;
	public float runSpeed = 216f;
	public float maxWalkSpeed = 110f;
	public float minDistance = 20f;
	public float runDistance = 150f;
	
	public Vector3 targetPosition;
	public Vector3 oldPosition;
	public float targetDistance;
	private float asignedSpeed;
	private Quaternion targetRotation;
	private Vector3 initpos;
	public GameObject startpositioncube;
	private GameObject arcamera;
	private Vector3 startPosition;
	public Quaternion startRotation;
	private bool isRunning;
	private bool isTurning;
	private float RotationDelay;
	public float sizeFactor = 1.5f;
	private bool firstclick = true;
	public bool canTouch = true;
	public bool finishGame;
	public bool resetGame;
	public bool startgui;
	
	private Vector3 lastPlanePoint;
	private bool firstMove = true;
	private bool canMove = false;
	private bool isTracked;
	
	public GameObject pfeil;
	public bool screenButtonPressed;
	
	void Awake(){
		arcamera = GameObject.Find("ARCamera");	
	}
	// Use this for initialization
	void Start () {
		// Walks up to the parent, finds its "Karte" child, and hands the boat's unscaled start
		// position to CollideWithLand there.
		transform.parent.gameObject.transform.FindChild("Karte").transform.GetComponentInChildren<CollideWithLand>().startPos = gameObject.transform.position;
		startPosition = gameObject.transform.position;
		startRotation = gameObject.transform.rotation;
		// Scaling happens once, in Start. With the default sizeFactor of 1.5, walkSpeed 27 becomes
		// 40.5, runSpeed 216 becomes 324, minDistance 20 becomes 30, runDistance 150 becomes 225,
		// and maxWalkSpeed 110 becomes 165.
		walkSpeed = sizeFactor*walkSpeed;
		runSpeed = sizeFactor*runSpeed;
		minDistance = sizeFactor*minDistance;
		runDistance = sizeFactor*runDistance;
		maxWalkSpeed = sizeFactor*maxWalkSpeed;
		
		targetPosition = new Vector3(0f,0f,0f);
		initpos = new Vector3(0f,0f,0f);
		canTouch = true;
		finishGame = false;
		resetGame = false;
	}
	
	// Update is called once per frame
	void Update () {
	if(gameObject.transform.parent.gameObject.transform.parent.GetComponent<EventHandlerOffset>().isTracked){
		if(renderer){
			// While the renderer is hidden and touch is allowed, any pending target is dropped.
			if(renderer.enabled == false && canTouch){
				targetPosition = new Vector3(0f,0f,0f);
				targetDistance = 0f;
			}
		}
		
			Vector3 oldpos = transform.position;
			
				// initpos captures the position at the first touch. initPositionIsZero reads it
				// later.
				if(Input.touches.Length > 0 && firstclick){
				initpos = transform.position;	
				firstclick = false;
				}
			if(Input.touches.Length > 0){
				if(Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved){
		
			if(canTouch){
						// The plane passes through the boat and faces up, so the ray hit lies at
						// the boat's height. Copying y afterwards keeps the target exactly level
						// with the boat.
						Plane groundPlane = new Plane(Vector3.up, transform.position);
				Ray touchRay = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
			
			float distToPoint = 0f;
			
			
				// The first accepted touch hides every renderer under "Pfeil", including inactive
				// ones. Both restart paths in OnGUI show them again and set firstMove back to
				// true.
				if(firstMove){
					Renderer[] rends = GameObject.Find("Pfeil").GetComponentsInChildren<Renderer>(true);
					foreach(Renderer r in rends){
						r.enabled = false;
					}
					firstMove = false;
				}
					if(groundPlane.Raycast(touchRay,out distToPoint)){
			     	   		targetPosition = touchRay.GetPoint(distToPoint);
			     	   	targetPosition.y = transform.position.y;
				     	targetRotation = Quaternion.LookRotation(targetPosition - transform.position);
						targetDistance = Vector3.Distance(targetPosition,transform.position);
						Debug.Log("TargetDis: "+targetDistance);
						// Only targets closer than 200 units, a value that is not scaled, allow a
						// movement step.
						if(targetDistance < 200){
						canMove = true;
						}
			    }
			    
			    	}
			}
			}
			//bewegen in die Richtung, in die man drückt
               if(targetDistance > minDistance && canTouch && canMove){
               
		        // Rotation snaps straight to the target direction. canMove is cleared at the end
		        // of this block, so the boat advances only in frames that have a fresh raycast
		        // hit.
		        transform.rotation = targetRotation;
		        isTurning = false;
		        var distRatio = runDistance/minDistance;
		        // This reduces to (runSpeed/walkSpeed)·(targetDistance/runDistance), then clamped
		        // to the range 1..3. Example with the defaults: 8·45/225 = 1.6, giving 64.8.
		        // Because 45 < 225 and 64.8 < 165 and isRunning is false, the speed then drops to
		        // walkSpeed, 40.5.
		        var speedRatio = runSpeed/walkSpeed/( distRatio / (targetDistance/minDistance) );
		        speedRatio = speedRatio > 1 ? speedRatio : 1;
		        speedRatio = speedRatio > 3 ? 3 : speedRatio;
		        asignedSpeed = speedRatio*walkSpeed;
		       if( targetDistance < runDistance && (asignedSpeed < ( maxWalkSpeed) ) && !isRunning)
		            asignedSpeed = walkSpeed;
		        // MoveTowards never overshoots. Each step is Time.deltaTime·asignedSpeed, capped
		        // at the remaining distance.
		        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * asignedSpeed);
		        
				canMove = false;
               }
                // in case of exctly hitting the imaginary ground plane, prevent jittering around target position
        if(transform.position == targetPosition){
                targetDistance = 0.0f;
                asignedSpeed = 0.0f;
                isRunning = false;
        }
        // If the boat did not move this frame and is not turning, the target and speed are
        // cleared.
        if(transform.position == oldpos){
         if(!isTurning){
		    	targetDistance = 0.0f;
		        asignedSpeed = 0.0f;
		        isRunning = false;
			}
        }
			//if the boat is Tracked
		}
	}
	    /// <summary>
	    /// Returns 1 when the cross product of fwd and targetDir points along up and -1 when it
	    /// points against up. It also returns 1 when the two are parallel and the dot product is
	    /// exactly zero.
	    /// </summary>
	    private float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up) {
        Vector3 perp = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(perp, up);
     
        if (dir > 0f) {
            return 1f;
        } else if (dir < 0f) {
            return -1f;
        } else {
            return 1f;
        } 
    }
    
    /// <summary>
    /// Takes the pose from startpositioncube, whereas the restarts in OnGUI use the pose stored in
    /// Start.
    /// </summary>
    public void resetPosition(){
		gameObject.transform.position = startpositioncube.transform.position;
		gameObject.transform.rotation = startpositioncube.transform.rotation;
    }
    /// <summary>
    /// Returns true before the first touch, because Start sets initpos to zero, and also if the
    /// boat sat at the origin when that touch came.
    /// </summary>
    public bool initPositionIsZero(){
    	return initpos == Vector3.zero;
    }

	void OnGUI(){
	// Screens appear only after startGUI has marked the target as tracked and while GUINoTracking
	// is not showing its info.
	if(isTracked && !arcamera.GetComponent<GUINoTracking>().showInfo){
		if(startgui){
			// Touch stays disabled while the instructions show. The tap that closes them starts
			// waitToEnableTouch, which turns touch back on 2 seconds later.
			canTouch = false;
				RahmenUndText.Instance.showGUI("Tippe mit dem\nFinger links auf\ndas Sharky-Schiff\n"+				                                    
				                                    "und ziehe es zum\nkleinen Dorf auf\nder anderen Seite\n"+
				                                    "der Insel.\nDu darfst dabei\nnicht die Felsen\nberühren!"						                                    
				                                    ,"Jetzt losfahren");
			if(Input.touches.Length != 0 && Input.touches[0].phase == TouchPhase.Began){
				StartCoroutine(waitToEnableTouch());
				startgui = false;
				}
			
			}	else{
					RahmenUndText.Instance.hideGUI();
				}
				
				
				if(finishGame){
				RahmenUndText.Instance.showGUI("Klasse! \n Du hast es\n geschafft!","Nochmal");
				
				if(Input.touches.Length != 0 && Input.touches[0].phase == TouchPhase.Began){
					Debug.Log("Resetting Segeln");
					// Restarting after success restores the Start pose right away and does not
					// start waitToEnableTouch, unlike the sunk path below.
					gameObject.transform.position = startPosition;
					gameObject.transform.rotation = startRotation;
					finishGame = false;
						Renderer[] rends = GameObject.Find("Pfeil").GetComponentsInChildren<Renderer>(true);
						foreach(Renderer r in rends){
							r.enabled = true;
						}
						firstMove = true;
				}
				}
						else{
					RahmenUndText.Instance.hideGUI();
				}
				
				
				// The sunk screen appears only when finishGame is false, so the success screen
				// takes precedence.
				if(resetGame && !finishGame){
				RahmenUndText.Instance.showGUI("Oh nein! \n Du hast\n das Schiff\n versenkt!","Nochmal");
				
				if(Input.touches.Length != 0 && Input.touches[0].phase == TouchPhase.Began){
					Debug.Log("Resetting Segeln");
					StartCoroutine(waitToEnableTouch());
					Renderer[] rends = GameObject.Find("Pfeil").GetComponentsInChildren<Renderer>(true);
						foreach(Renderer r in rends){
							r.enabled = true;
						}
						firstMove = true;
					gameObject.transform.position = startPosition;
					gameObject.transform.rotation = startRotation;
					resetGame = false;
				}
				}
						else{
					RahmenUndText.Instance.hideGUI();
				}
	}
			}
	
		/// <summary>
		/// Clears startgui after 10 seconds.
		/// </summary>
		IEnumerator waitAndSetBool() {
		    yield return new WaitForSeconds(10f);
		    startgui = false;
		}
		
		IEnumerator waitToEnableTouch() {
		    yield return new WaitForSeconds(2f);
		    canTouch = true;
		}
		
		/// <summary>
		/// Clears both end-of-game flags, so no result screen carries over into the new session.
		/// </summary>
		public void startGUI(bool start, bool track){
		startgui = start;
		isTracked = track;
		finishGame = false;
		resetGame = false;
		}
}
