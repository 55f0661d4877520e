/*
 * Controls the player and the match clock. Update turns touch zones into a horizontal direction,
 * runs the kickoff countdown and then the clock, and at time zero shows the result, tallies it in
 * PlayerPrefs and adds a WaitScript; FixedUpdate turns the direction into velocity. time,
 * startTime and soundMade are static, so they keep their values across scene loads, and Escape
 * resets them before going to the menu.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	public Vector2 speed = new Vector2(5,5);
	private Vector2 movement;
	private bool jump;
	private float countdown =1f;
	private Vector2 jumpForce = new Vector2(0,2100);
	public GameObject TimeGo;
	public GameObject GoalGo;
	public GameObject ResultGo;
	public GameObject startTimeGo;
	public Texture leftTexture;
	public Texture rightTexture;
	public Texture jumpTexture;
	public static float time = 60;
	public static float startTime = 3.2f;
	public static bool soundMade=false;
	public GUISkin customSkin;
	private float inputx;
	private float inputy;
	private Animator anim;

	void OnGUI(){
		GUI.skin = customSkin;
		//右
		if(GUI.Button (new Rect (Screen.width/1.11f,Screen.height/2.2f,Screen.width/10,Screen.height/4.0f),rightTexture)){
		}
			//左
		if(GUI.Button (new Rect (5,Screen.height/2.2f,Screen.width/10,Screen.height/4.0f),leftTexture)){
		}

		if (GUI.Button (new Rect(Screen.width/1.11f,Screen.height/4.5f,Screen.width/10,Screen.height/5.0f),jumpTexture)){

			if(jump==false){
				// Jumping is allowed only once the kickoff countdown is over, that is, when
				// startTime is at or below 1.01.
				if(startTime<=1.01){
				jump=true;
				rigidbody2D.velocity=Vector2.zero;
				rigidbody2D.AddForce(jumpForce);

				// While jump is true, FixedUpdate leaves velocity alone, so the impulse's arc
				// plays out for 0.8 s.
				countdown=0.8f;
				}
			}
		}

	}




	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		anim.SetBool("Running", true);
		soundMade = false;
	}

	void OnDestroy(){
	}

	void setWin(int win){
		// Save writes the tally straight away, so it survives the app being closed.
		PlayerPrefs.SetInt("Win",win);
		PlayerPrefs.Save();
	}
	int getWin(){
		// GetInt returns 0 for a missing key, so the first win stores 1.
		return PlayerPrefs.GetInt("Win");
	}
	void setLose(int lose){
		PlayerPrefs.SetInt("Lose",lose);
		PlayerPrefs.Save();
	}
	int getLose(){
		return PlayerPrefs.GetInt("Lose");
	}
	void setTie(int tie){
		PlayerPrefs.SetInt("Tie",tie);
		PlayerPrefs.Save();
	}
	int getTie(){
		return PlayerPrefs.GetInt("Tie");
	}
	// Update is called once per frame
	void Update () {
		// A touch in the left strip (x below width/15) sets -1 and one in the right strip (x above
		// width/1.1) sets 1, each only between height/3.2 and height/1.9. Other touches keep the
		// last value, and with no touch or space release it falls to 0.
		if(Input.GetKeyUp("space")||Input.touchCount>0){
			if(Input.touchCount>0){
			Touch t= Input.GetTouch(0);
			//左
			if(t.position.x<Screen.width/15){
				if(t.position.y>Screen.height/3.2f){
					if(t.position.y<Screen.height/1.9f){
				
						inputx=-1;
					}
				}

			}
			//右
			if(t.position.x>Screen.width/1.1f){
				if(t.position.y>Screen.height/3.2f){
					if(t.position.y<Screen.height/1.9f){

						inputx=1;
					}
				}
			}
			}

		}else{
			inputx=0;
		}

	
		if(startTime>1.01){
		}else{
		// Before kickoff, movement keeps its start value of zero; inputy is never assigned, so
		// movement's y is always zero.
		movement = new Vector2(
			speed.x*inputx,
			speed.y*inputy
			);

		}

		// This runs every frame once time is up, so soundMade limits the whistle to one play,
		// while call adds another WaitScript every frame.
		if(time<=0){

			if(!soundMade){
				SoundEffectsHelper.Instance.MakeEndWhistleSound();
			}
			time=0;

			if(HealthScript.playergoal>HealthScript.opponentgoal){
				ResultGo.GetComponent<GUIText>().text ="You Win!";
				if(!soundMade) setWin(getWin()+1);
			}else if(HealthScript.playergoal < HealthScript.opponentgoal){
				ResultGo.GetComponent<GUIText>().text ="You Lose!";
				if(!soundMade) setLose(getLose()+1);
			}else if(HealthScript.playergoal == HealthScript.opponentgoal){
				ResultGo.GetComponent<GUIText>().text ="Match Tied!";
				if(!soundMade) setTie(getTie()+1);
			

			}
			// This is set after the tallies so each result is counted once per match, and Start
			// clears it for the next match.
			soundMade=true;
			call();
		}else{

		//開始時間アップデート
		if(startTime>1.01){
			// The cast runs after the subtraction, so from 3.2 the label shows 3, 2 and then 1,
			// and it clears once startTime reaches 1.01.
			startTimeGo.GetComponent<GUIText>().text = ((int)(startTime-=Time.deltaTime)).ToString();
		}else{
		// The clock pauses while HealthScript.goal is set.
		if(!HealthScript.goal){
		time-=Time.deltaTime;
		}
		startTimeGo.GetComponent<GUIText>().text = string.Empty;
		}
		ResultGo.GetComponent<GUIText>().text = string.Empty;
		}


		//制限時間をテキスト表示
		TimeGo.GetComponent<GUIText>().text = "0"+" : "+ ((int)time).ToString();

	

		if (Input.GetKeyDown(KeyCode.Escape)) {
						HealthScript.playergoal = 0;
						HealthScript.opponentgoal = 0;
						time = 60;
						startTime = 3.2f;
				
		Application.LoadLevel ("Menu");

				}



		// Sizes follow screen width; at 1280 px the clock gets 91 and the other labels 116.
		TimeGo.GetComponent<GUIText>().fontSize=Screen.width/14;
		ResultGo.GetComponent<GUIText>().fontSize=Screen.width/11;
		GoalGo.GetComponent<GUIText>().fontSize=Screen.width/11;
		startTimeGo.GetComponent<GUIText>().fontSize = Screen.width/11;

	}

	void FixedUpdate(){
		//左右
		if(jump==false){
		rigidbody2D.velocity=movement;
		}

			countdown-=Time.deltaTime;
			if(countdown<=0){
				jump=false;
			}
	}

	/// <summary>
	/// The WaitScript is added to the parent, so this object needs a parent.
	/// </summary>
	void call(){
		gameObject.transform.parent.gameObject.AddComponent<WaitScript>();
	}
}
