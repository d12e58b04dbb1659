using UnityEngine;

public class AttactRigidBody : MonoBehaviour {
	bool attachOnce;
	// Use this for initialization
	void Start () {
		attachOnce = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(FPSInputController.enemiesStartAttack && !attachOnce){
			// Latch so the body is added once while the attack flag stays set.
			attachOnce = true;
			transform.gameObject.AddComponent<Rigidbody>();
			// Without gravity the body won't fall.
			transform.gameObject.GetComponent<Rigidbody>().useGravity = false;
		}
	}
}
