using UnityEngine;

public class CameraMovement : MonoBehaviour {
}
