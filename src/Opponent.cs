/*
 * Computer opponent: every two seconds it picks a horizontal direction, and now and then it jumps;
 * FixedUpdate applies that velocity except during a jump.
 */
using UnityEngine;

public class Opponent : MonoBehaviour {
	public Vector2 speed = new Vector2(5,5);
	private Vector2 movement;
	private bool jump;
	private float countdown =1;
	private float countdown_move=2;
	private Vector2 jumpForce = new Vector2(0,2000);
	private int randomNum;
	private int randomjump;
	// Use this for initialization
	void Start () {
	
	}

	void Update () {

		if(countdown_move<0){
			// Range(0,3) gives 0, 1 or 2, so two times in three it heads toward
			// MoveBallScript.ballPosition and otherwise moves left.
			randomNum=Random.Range(0,3);
			if(randomNum!=0){
			if(MoveBallScript.ballPosition.x>this.transform.position.x){
				movement=new Vector2(speed.x*1,0);
			
			}else{
				movement = new Vector2(speed.x * -1, 0);
			}
			}else{
				movement = new Vector2 (speed.x*-1,0);
			}
			countdown_move=2;
	}

		//セミランダムジャンプ
		randomjump=Random.Range(0,150);
		// One chance in 150 per frame; the jump flag blocks another jump until FixedUpdate runs
		// countdown down from 1.5 s.
		if(randomjump==0){

		if(jump==false){
			//ジャンプ
			jump=true;
			//ブレーキ
			rigidbody2D.velocity=Vector2.zero;
			//Force
			rigidbody2D.AddForce(jumpForce);
			countdown=1.5f;
			}
	
		}
	}
	
	void FixedUpdate(){
		countdown_move-=Time.deltaTime;
		//左右
		if(jump==false){
			rigidbody2D.velocity=movement;
		}

		countdown-=Time.deltaTime;
		if(countdown<=0){
			jump=false;
		}
}
}
