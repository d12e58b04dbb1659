using UnityEngine;
using UnityEngine.Advertisements;

public class TimerScript : MonoBehaviour {
		private Vector3 scale;
		private float originalWidth = 1024f;
		private float originalHeight = 768f;
		
		public GUIStyle def;

		public float time;
		private string timeShow;

		private bool adShow =false;
	
		void Start ()
		{
		Advertisement.Initialize ("YOUR_GAME_ID", false);
		}
		// Update is called once per frame
		void Update() {
			time -= Time.deltaTime;

			if (time > 0) {	
				
				// Shows rounded whole seconds with no minute split, e.g. 75.6 shows "76".
				timeShow = string.Format ("{0:00}",time);
				
			}  else {
				
				if (!adShow) {
					
					FPSInputController.game_Over = true;
					
					// Reset each frame after expiry so the label reads 00, never negative.
					time = 0;
					timeShow = string.Format ("{0:00}", time);
				}
				
				
			} 
			
		}
		
		void OnGUI()
		{
			// Labels use 1024x768 units scaled to the screen, e.g. 2048x1536 doubles them.
			scale.x = Screen.width / originalWidth; // calculate hor scale
			scale.y = Screen.height / originalHeight; // calculate vert scale
			scale.z = 1;
			var svMat = GUI.matrix; // save current matrix
			// substitute matrix - only scale is altered from standard
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
			{
			if (!FPSInputController.game_Over && !FPSInputController.level_Complete && !FPSInputController.game_pause) {
					
				GUI.Label (new Rect ((originalWidth/2) - 20f, 80, 100f, 100f), "Time :" + timeShow, def);
			}
				
				}
			GUI.matrix = svMat; // restore matrix
		}
	}
