using UnityEngine;

public class ScreenSize : MonoBehaviour {
	CameraMovement cmv;

	float xCornerW = 5.12f;
	public float ortSize = 5.12f*2;

	// Use this for initialization
	void Start () {
		// Keeps the half-width at 5.12 world units, e.g. 16:9 portrait gives 5.12*16/9 ≈ 9.10.
		ortSize = xCornerW * Screen.height / Screen.width;
		Camera.main.orthographicSize = ortSize;
		
		// Raising the camera by ortSize puts the bottom edge of the view at y = 0.
		Camera.main.transform.position = new Vector3(0, ortSize, -10);
		transform.SendMessage("SetBgParallaxing", SendMessageOptions.DontRequireReceiver);

	}
	
	void Update1 () {
		ortSize = xCornerW * Screen.height / Screen.width;
		
		Camera.main.orthographicSize = ortSize;
	
		Camera.main.transform.position = new Vector3(0, ortSize, -10);
	}
}
