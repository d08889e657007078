using UnityEngine;

public class GlavniMeni : MonoBehaviour {

	// SplashScreen ga postavlja kada je splash prikazan.
	public static bool bSplash;
}
