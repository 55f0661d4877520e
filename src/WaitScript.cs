using UnityEngine;

public class WaitScript : MonoBehaviour {
	//成果画面の待ち時間を設定
	float countdown =5.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){
		// Waits 5 seconds of FixedUpdate time before leaving the result display.
		countdown-=Time.deltaTime;
		if(countdown<=0){
			//リザルト画面に出す結果の設定
			if(HealthScript.goal){
				//リスタート
				Application.LoadLevel("Scene1");
				HealthScript.goal=false;
				// Set to 3 rather than the initial 3.2, so the restart countdown shows 2 at first.
				PlayerScript.startTime = 3;
			}else{
			//ゲームオーバー
			Application.LoadLevel ("GameOver");
			}
	}
}
}
