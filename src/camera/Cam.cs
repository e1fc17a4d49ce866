/*
 * Keeps exactly one camera in the array enabled, together with its AudioListener, and steps
 * through the first three on each changeCamera call. For the second and third view it points the
 * matching follow camera at a pivot chosen by GamePlay.trollyAttached. It writes that camera's
 * static distance and height from a row of cameraValue. It then starts the camera's coroutine,
 * which copies those statics into its instance fields after a short wait.
 */
using UnityEngine;


public class Cam : MonoBehaviour {

	//object type camera
	public Camera[] cam;

	private int camNumber;
    //object type gameplay
    public GamePlay gamePlay;
    public PlayerCameraATM _PlayerCameraATM;
	public PlayerCamera _PlayerCamera;

	public Transform[] pivot;

    /// <summary>
    /// Each row is a distance and height pair; column 0 feeds _distance and column 1 feeds _height.
    /// </summary>
    int[,] cameraValue = new int[4, 2] {
            {2,10},
            {2,10},
            {2,10},
            {2,10}
        };
	// Use this for initialization
	void Start () {
	
		// Starting at 1 leaves cam[0] as the only active view and listener at launch.
		for (int i = 1; i < cam.Length; i++) {

			cam [i].enabled = false;
			cam [i].GetComponent<AudioListener> ().enabled = false;
		}

		// The follow cameras' own Start coroutines read these statics after a 0.05 second wait.
		_PlayerCameraATM.target = pivot [0];
        PlayerCameraATM._distance = cameraValue [1, 0];
        PlayerCameraATM._height = cameraValue [1, 1];

		_PlayerCamera.target = pivot [1];
        PlayerCamera._distance = cameraValue [3, 0];
		PlayerCamera._height = cameraValue [3, 1];

    }
	
	// Update is called once per frame
	void Update () {
	}
    //object type camera change function

	public void changeCamera(){
		
		for (int i = 0; i < cam.Length; i++) {
			
			cam [i].enabled = false;
			cam [i].GetComponent<AudioListener> ().enabled = false;
		}

		camNumber++;

		// Wraps after index 2, so only the first three cameras are ever shown, for example 2
		// becomes 3 and then 0.
		if (camNumber == 3) {
			camNumber = 0;
		}
		if (camNumber == 1) {
			// With the trolly attached the ATM camera follows pivot[2] and uses row 0; otherwise
			// it follows pivot[0] with row 1.
			if (GamePlay.trollyAttached) {
				_PlayerCameraATM.target = pivot [2];
				PlayerCameraATM._distance = cameraValue [0, 0];
				PlayerCameraATM._height = cameraValue [0, 1];
			} else {
				_PlayerCameraATM.target = pivot [0];
				PlayerCameraATM._distance = cameraValue [1, 0];
				PlayerCameraATM._height = cameraValue [1, 1];
			}
             StartCoroutine(_PlayerCameraATM.cameraValue());
		}

		if (camNumber == 2) {
			if (GamePlay.trollyAttached) {
				_PlayerCamera.target = pivot [3];
				PlayerCamera._distance = cameraValue [2, 0];
				PlayerCamera._height = cameraValue [2, 1];
			} else {
				_PlayerCamera.target = pivot [1];
				PlayerCamera._distance = cameraValue [3, 0];
				PlayerCamera._height = cameraValue [3, 1];
			}
			StartCoroutine(_PlayerCamera.cameraValue());
		}



		// Index 0 gets no retargeting and is simply re-enabled.
		cam [camNumber].enabled = true;
		cam [camNumber].GetComponent<AudioListener> ().enabled = true;
	}



}
