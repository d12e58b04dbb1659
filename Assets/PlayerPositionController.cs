/*
 * Places the PlayerPos object at the spawn point for the saved "SelectMission" value when the
 * scene starts: values 1 to 5 use Pos[0] to Pos[4], and any other value leaves it where it is.
 */
using UnityEngine;

public class PlayerPositionController : MonoBehaviour {
		public GameObject PlayerPos;
		public Transform[] Pos ;
	// Use this for initialization
	void Start () {
			// Pos must hold at least as many entries as the mission number; mission 3, for
			// example, reads Pos[2].
			if(PlayerPrefs.GetInt ("SelectMission")==1)
			{
				PlayerPos.transform.position = Pos[0].position;
			}
			else if(PlayerPrefs.GetInt ("SelectMission")==2)
			{
				PlayerPos.transform.position = Pos[1].position;
			}
			else if(PlayerPrefs.GetInt ("SelectMission")==3)
			{
				PlayerPos.transform.position = Pos[2].position;
			}
			else if(PlayerPrefs.GetInt ("SelectMission")==4)
			{
				PlayerPos.transform.position = Pos[3].position;
			}
			else if(PlayerPrefs.GetInt ("SelectMission")==5)
			{
				PlayerPos.transform.position = Pos[4].position;
			}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
