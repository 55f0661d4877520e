/*
 * Scores a goal when the ball enters this trigger. The goal flag and both counters are static, so
 * they are shared by the two goal objects and kept across scene loads. Only the first entry counts
 * while the flag stays true, and GoalGo's text shows the tally on Start and after each goal.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour {
	public static bool goal;
	public static int playergoal;
	public static int opponentgoal;
	// The opponent's goal: a ball in it counts for the player.
	public bool isOpponentGoal;
	public GameObject GoalGo;

	void Start () {
		showScore();
	}

	void OnTriggerEnter2D(Collider2D otherCollider){
		MoveBallScript ball = otherCollider.gameObject.GetComponent<MoveBallScript>();
		if(ball != null && ball.isBall && !goal){
			goal = true;
			if(isOpponentGoal){
				playergoal++;
			}else{
				opponentgoal++;
			}
			SoundEffectsHelper.Instance.MakeGoalSound();
			showScore();
			gameObject.AddComponent<WaitScript>();
		}
	}

	void showScore(){
		GoalGo.GetComponent<GUIText>().text = playergoal + " - " + opponentgoal;
	}
}
