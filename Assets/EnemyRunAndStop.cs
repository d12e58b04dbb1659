/*
 * Moves an enemy with a NavMeshAgent between randomly chosen waypoints and shoots at the object
 * tagged "Player" whenever it has nearly stopped. Each frame the agent is sent to the current
 * waypoint. When speed drops below 0.2, the enemy turns toward the player and fires a raycast at
 * most every 1.5 seconds. A 15-second timer picks a new waypoint and sets IsFiring, so the next
 * frame plays the run animation again.
 */
using UnityEngine;

public class EnemyRunAndStop : MonoBehaviour {
	bool IsFiring = false;
    public GameObject blood;
	NavMeshAgent agent;
	/// <summary>
	/// Random.Range(0, 4) picks indices 0 to 3, so this array needs at least four entries.
	/// </summary>
	public  Transform[] target;
	RaycastHit hit;
	bool isDestroy;
	int targetIndex;
	GameObject  hitTarget;

    /// <summary>
    /// First waypoint switch fires almost at once, then every waypointInterval seconds.
    /// </summary>
    float next = 0.01f;
    float waypointInterval = 15f;

    float nextFire = 0.5f;
    float fireInterval = 1.5f;

    float turnSpeed = 8f; 

	// Use this for initialization
	void Start () {
		isDestroy = false;
		targetIndex = Random.Range(0,4);
		agent = GetComponent<NavMeshAgent>();
		hitTarget = GameObject.FindGameObjectWithTag ("Player");
    }
	
	// Update is called once per frame
	void Update () {
      EnemiesBehaviour();
	}

	//Move enemy for destination
	void EnemiesBehaviour(){
		if (!isDestroy) 
		{
			agent.SetDestination (target [targetIndex].transform.position);
			// Shooting only happens while the agent is almost stationary and has not just been
			// sent toward a new waypoint.
			if (agent.velocity.magnitude < 0.2f && !IsFiring) {

				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (hitTarget.transform.position - transform.position), turnSpeed * Time.deltaTime);

				if(Time.time > nextFire)
				{
					nextFire = Time.time + fireInterval;

					// The ray starts at a fixed height of 1.8 and points along the enemy's facing,
					// so it hits only once the turn toward the player is far enough along.
					Vector3 fwd = new Vector3 (this.gameObject.transform.position.x,1.8f,this.gameObject.transform.position.z);
					if (Physics.Raycast (fwd, this.gameObject.transform.forward, out hit, Mathf.Infinity) && hit.transform.tag == "Player") {
						// Blood effect is spawned at a fixed world position, not at the hit point.
						Instantiate(blood, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						Debug.DrawLine (fwd, hit.point, Color.red);
						FPSInputController.health--;
					}
				}

                // Add timers
                if (Time.time > next)
                {
                    IsFiring = true;
                    targetIndex = Random.Range(0, 4);
                    next = Time.time + waypointInterval;
                    GetComponent<Animation>().Play ("Run"); 
                    
                    
                }
                if (!GetComponent<Animation>()["Fire_standing"].enabled) {
                    GetComponent<Animation>()["Fire_standing"].speed = 1.1f;
                    GetComponent<Animation>().Play("Fire_standing");
                }
			} else {
				GetComponent<Animation>().Play ("Run");
                // Clearing IsFiring lets the enemy shoot again the next time it stops.
                IsFiring = false;
            }
		}
	}
}
