using UnityEngine;

public class MissionSounds : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		// Music plays when the stored value is 0, which includes never set.
		if(PlayerPrefs.GetInt ("Music") == 0){

			GetComponent<AudioSource> ().Play();
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
