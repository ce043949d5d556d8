/*
 * Moves this object across a horizontal plane toward the touched point, and its speed rises with
 * distance. Update projects the first touch onto a plane at the object's height, stores the hit as
 * targetPos and arms canMove. Movement happens only while canTouch is true; Start clears it and
 * waitToEnableTouch sets it after a delay. Each armed frame moves one step and then disarms, so
 * the object advances only in frames with a moving or ending touch. resetPosition snaps the object
 * back to einhornCube's pose.
 */
using UnityEngine;
using System.Collections;

public class MoveObject : MonoBehaviour {
    
    public Vector3 targetPos;
    public Vector3 oldPos;
    public float targetDis;
    public float walkSpeed = 17;
    public float runSpeed = 76;
    public float maxWalkSpeed = 90;
    
    public float minDis = 20;
    public float runDis = 150;
    public float sizeFactor = 1.5f;
    private float asignedSpeed;
    
    private Quaternion targetRotation;
    


    private bool firsclicked = true;
    private Vector3 initPos;

    public GameObject einhornCube;

    private bool canMove;
    public bool canTouch;
    private float rotationDelay;

    public bool screenButtonPressed;

    // Use this for initialization
    void Awake () {

    }

    void Start () {
        // The scaling happens once, at Start. With the default factor 1.5, walkSpeed 17 becomes
        // 25.5, runSpeed 76 becomes 114, minDis becomes 30 and runDis becomes 225.
        walkSpeed =  sizeFactor * walkSpeed;
        runSpeed =  sizeFactor * runSpeed;
        minDis =  sizeFactor * minDis;
        runDis = sizeFactor * runDis;
        maxWalkSpeed =  sizeFactor * maxWalkSpeed;
        targetPos = new Vector3(0,0,0);
        initPos = new Vector3(0,0,0);
        // Default ziel in den Mittelpunkt

        canTouch = false;
        canMove = false;
    }
    // Update is called once per frame
    void Update () {
        // While the object is hidden, target and distance are set to zero, so it does not move and
        // an old target is not resumed when it is shown again.
        if (!GetComponent<Renderer>().enabled){
            targetPos = new Vector3(0,0,0);
            targetDis = 0;
        }

        // initPos records the position at the first touch ever seen, so initPosIsZero stays true
        // until then.
        if (Input.touches.Length > 0 && firsclicked) {
            initPos = transform.position;
            firsclicked = false;
        }

        // Touch-Input und Zielzuweisung
        if (Input.touches.Length > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Moved ||
                Input.touches[0].phase == TouchPhase.Ended)
            {
                Plane groundPlane = new Plane(Vector3.up, transform.position);
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                float rayDistance = 0f;

                if (groundPlane.Raycast(ray, out rayDistance))
                {
                    targetPos = ray.GetPoint(rayDistance);
                    targetPos.y = transform.position.y;
                    targetRotation = Quaternion.LookRotation(targetPos - transform.position);
                    targetDis = Vector3.Distance(targetPos, transform.position);
                    // This limit is not scaled by sizeFactor, so touches farther away update the
                    // target but do not arm movement.
                    if (targetDis < 100){
                        canMove = true;
                    }
                }
            }
        }

        // Bise zum ziel fahren routine
        
        if (targetDis > minDis && canMove && canTouch)
        {
            transform.rotation = targetRotation;

            float maxFaktor = runDis / minDis;
            float speedDifference = runSpeed / walkSpeed;

            float stepping = targetDis / minDis;

            // Example with the scaled defaults: maxFaktor is 7.5 and speedDifference is about
            // 4.47. A target 90 away gives stepping 3, runFaktor 4.47 / 2.5 ≈ 1.79, and a speed of
            // about 45.6 units per second.
            float runFaktor = speedDifference / (maxFaktor / stepping);

            runFaktor = runFaktor > 1 ? runFaktor : 1; // max(runFaktor,1)
            runFaktor = runFaktor > 3 ? 3 : runFaktor; //min(runFaktor,3)

            asignedSpeed = runFaktor *  walkSpeed;
            transform.position = Vector3.MoveTowards(transform.position, targetPos,
                Time.deltaTime * asignedSpeed);


            canMove = false;
        }
    }

    float findOutDirection(Vector3 fwd, Vector3 targetDir, Vector3 up) {
        Vector3 perp = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(perp, up);

        if (dir > 0.0) {
            // Target is to the right
            return 1.0f;
        }
        else if (dir < 0.0) {
            // Targer is to the left
            return -1.0f;
        }
        else {
            // Target is stright in front
            return 1.0f;
        }
    }

    public void resetPosition() {
        //resets position and direction of Olof
        gameObject.transform.position = einhornCube.transform.position;
        gameObject.transform.rotation = einhornCube.transform.rotation;
    }

    public bool initPosIsZero() {
        return initPos == new Vector3(0,0,0);
    }

    public IEnumerator waitToEnableTouch(float zahl) {
        yield return new WaitForSeconds(zahl);

        canTouch = true;
    }
}
