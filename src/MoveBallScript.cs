using UnityEngine;

/// <summary>
/// Main behavoir for the ball
/// </summary>
public class MoveBallScript : MonoBehaviour
{ 
    public bool isBall;
	public static Vector2 ballPosition;
	private int randomNum;
	public float speed = 10;

	// Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
  
		// Static, so with several balls the last one updated wins.
		ballPosition = transform.position;
	
		if (HealthScript.goal == true) // no movement once a goal is flagged
			{
		    	// Velocity is cleared every frame while the goal flag stays set.
		    	GetComponent<Rigidbody2D>().velocity = Vector2.zero;		
			}
	}

    void FixedUpdate()
    {
    }

    //all the logic of the ball bouncing off the racket

    void OnCollisionEnter2D(Collision2D otherCollider)
    {
        SoundEffectsHelper.Instance.MakeKickSound();
	   		if (otherCollider.gameObject.name == "Player")
	   	    {
			   float y = hitFactorY(transform.position, otherCollider.transform.position, otherCollider.collider.bounds.size.y);
			   float x = hitFactorX(transform.position, otherCollider.collider.bounds.size.x, otherCollider.transform.position);
			
			   Vector2 dir = new Vector2(x, y).normalized; // get the direction reactive to other collider
			   GetComponent<Rigidbody2D>().velocity = dir * speed; // set speed
			   // Int Range excludes 3, so one hit in three takes the straight-back path below.
			   randomNum = Random.Range(0,3);
			   if (randomNum == 0) {
			    // x is fixed at -1, so the ball heads toward negative x whichever side it struck;
			    // y keeps the hit offset.
			    dir = new Vector2(-1, y).normalized; // get the direction reactive to other collider
			    GetComponent<Rigidbody2D>().velocity = dir * speed; // set speed
			   }
	   		}
	   		
	   		else if (otherCollider.gameObject.name == "Opponent")
	   		{
	   			float y = hitFactorY(transform.position, otherCollider.transform.position, otherCollider.collider.bounds.size.y);
			    float x = hitFactorX(transform.position, otherCollider.collider.bounds.size.x, otherCollider.transform.position);
			
			    Vector2 dir = new Vector2(x, y).normalized; // get the direction reactive to other collider
			    GetComponent<Rigidbody2D>().velocity = dir * speed; // set speed
			    randomNum = Random.Range(0,3);
			    if (randomNum == 0) {
			    dir = new Vector2(1, y).normalized; // get the direction reactive to other collider
			    GetComponent<Rigidbody2D>().velocity = dir * speed; // set speed
			   }
	   		}
    }
	
	
	// use these helper functions to get the direction 
	// the ball will bounce off the players
	float hitFactorY(Vector2 ballPos, Vector2 racketPos, float racketHeight) // this function determines the angle of deflection on collider
	{
		// A ball 1 unit above the centre of a 4-unit paddle gives 0.25; the edges give about ±0.5.
		return (ballPos.y - racketPos.y) / racketHeight;
	}
	
	float hitFactorX(Vector2 ballPos, float racketWidth, Vector2 racketPos)   // this function determines the angle of deflection on collider
	{
		return (ballPos.x - racketPos.x) / racketWidth;
	}
	
}
