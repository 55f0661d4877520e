using UnityEngine;

public class SplashScreenScript : MonoBehaviour {

	int Loading;
	// Update is called once per frame
	void Update () {
		Loading++;
		// Counts frames, not seconds, so how long the splash lasts depends on frame rate.
		if(Loading>=200){
			Application.LoadLevel("Menu");
		}
	}
}
