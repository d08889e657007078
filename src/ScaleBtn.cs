using UnityEngine;

public class ScaleBtn : MonoBehaviour {
	public float scale4_3;
	public float scale16_9;
	public float posX4_3;
	public float posX16_9;

	// Use this for initialization
	void Start () {
		// Linear blend by height/width: 4/3 gives scale4_3, 16/9 gives scale16_9, and values
		// outside that range extrapolate.
		float scale = scale4_3 + (((float)Screen.height / Screen.width - 4f/3f) / (16f/9f - 4f/3f)) * (scale16_9 - scale4_3);
		float posX = posX4_3 + (((float)Screen.height / Screen.width - 4f/3f) / (16f/9f - 4f/3f)) * (posX16_9 - posX4_3);

		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(posX, pos.y, pos.z);

		foreach(Transform child in transform) {
			child.localScale = Vector3.one * scale;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
