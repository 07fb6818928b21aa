/*
 * Steers a computer player. Update samples whether it stands on ground. FixedUpdate acts only
 * while grounded and after waitUntilFirstHit has run out: it chases the ball and jumps under it
 * when the ball is on the bot's half, otherwise it walks back to game.startPositions. Facing is
 * kept by mirroring the x scale, and ResetPosition, called from Ball.ResetBall, teleports the bot
 * home and restores its facing.
 */
using UnityEngine;

public class BotController : MonoBehaviour {


	public int side = 1;	//0-left; 1-right

	

	public Transform groundCheck;
	public LayerMask whatIsGround;
	float groundRadius = 0.2f;
	bool isGrounded;

	public float maxSpeed = 4.0f;
	/// <summary>
	/// Starts false; Start flips a side 0 bot so it faces right, and a side 1 bot keeps facing
	/// left.
	/// </summary>
	bool isFacingRight;

	Animator anim;

	
	GameObject ball;
	Game game;
	Ball ballScript;
	public float waitUntilFirstHit;
	
	// Use this for initialization
	void Start () {
		game = Camera.main.GetComponent<Game>();
		anim = GetComponent<Animator>();
		
		ball = GameObject.Find("/Back/Ball");
		ballScript = ball.GetComponent<Ball>();

		//Change orientation
		if (side!=1) {
			Flip();
		}
	}

	void FixedUpdate() {
		anim.SetBool("jump", !isGrounded);

		if (!isGrounded) {
			return;
		}

		// Set by Ball.ResetBall after a serve; counts down in seconds only while grounded.
		if (waitUntilFirstHit>0) {
			waitUntilFirstHit-=Time.deltaTime;
			return;
		}

		if (side==0) {
			if (ball.transform.localPosition.x<0) {

				// While the bot is left of the ball and the ball moves left faster than 4 units
				// per second, the bot leaves its velocity unchanged.
				if (gameObject.transform.localPosition.x<ball.transform.localPosition.x && ball.rigidbody2D.velocity.x<-4f) {
					return;
				}

					FollowBall();
					if (ball.transform.position.y < MApplication.instance.worldViewArea.height/4) {
						
						// Jumps only when the ball is below a quarter of the view height and
						// horizontally within a third of the bot sprite's width.
						if (Mathf.Abs(gameObject.transform.position.x-ball.transform.position.x)<(gameObject.GetComponent<MSprite>().width/3)) {
							HitBall();

						}
					}


				
			} else {
				
				float h = 0;
				// Off its half, the ball sends the bot home at maxSpeed. Within 0.3 of its start
				// x, h stays 0 and the bot stops.
				if (gameObject.transform.position.x<game.startPositions[side].x-0.3f) {
					h=1;
				} 
				if (gameObject.transform.position.x >game.startPositions[side].x+0.3f){
					h=-1;
				}
				
				if(h > 0 && !isFacingRight)
					Flip();
				else if(h < 0 && isFacingRight)
					Flip();
				
				anim.SetFloat("speed", Mathf.Abs(h));
				
				rigidbody2D.velocity = new Vector2(h * maxSpeed, 0);
			}

			
			
		}
		// Mirror of the side 0 branch, with the half, the speed test and the comparisons reversed.
		if (side==1) {
			if (ball.transform.localPosition.x>0) {

				if (gameObject.transform.localPosition.x>ball.transform.localPosition.x && ball.rigidbody2D.velocity.x>4f) {
					return;
				}


					FollowBall();
					if (ball.transform.position.y < MApplication.instance.worldViewArea.height/4) {
						
						if (Mathf.Abs(gameObject.transform.position.x-ball.transform.position.x)<(gameObject.GetComponent<MSprite>().width/3)) {
							HitBall();
						}
					}
				
			} else {
				float h = 0;
				if (gameObject.transform.position.x<game.startPositions[side].x-0.3f) {
					h=1;
				} 
				if (gameObject.transform.position.x >game.startPositions[side].x+0.3f){
					h=-1;
				}
				
				if(h > 0 && !isFacingRight)
					Flip();
				else if(h < 0 && isFacingRight)
					Flip();
				
				anim.SetFloat("speed", Mathf.Abs(h));
				
				rigidbody2D.velocity = new Vector2(h * maxSpeed, 0);
			}
		}


	}


	// Update is called once per frame
	void Update () {
		// Sampled every frame; FixedUpdate and HitBall read it.
		isGrounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);

	}

	void FollowBall() {
		float h;

		// Target x is the ball's x, shifted a third of the collider width toward the bot's own
		// side. Mathf.Sign(0) is 1 for side 0 and Sign(-1) is -1 for side 1, so with width 1.5 the
		// bot aims 0.5 left or right of the ball. h is never 0, so the bot always moves at full
		// speed.
		if (ball.transform.localPosition.x-((gameObject.collider2D.bounds.max.x-gameObject.collider2D.bounds.min.x)/3)*Mathf.Sign(0-side) - gameObject.transform.localPosition.x>0) {
			h = 1;
		} else {
			h = -1;
		}


		if(h > 0 && !isFacingRight)
			Flip();
		else if(h < 0 && isFacingRight)
			Flip();

		anim.SetFloat("speed", Mathf.Abs(h));

		rigidbody2D.velocity = new Vector2(h * maxSpeed, 0);

	}

	void HitBall() {
		if (isGrounded) {
			// One upward force of 600 makes the jump; the ground check keeps it from being added
			// in the air.
			rigidbody2D.AddForce(new Vector2(0, 600));
		}
	}

	void Flip () {
		isFacingRight = !isFacingRight;
		
	
		Vector3 theScale = transform.localScale;

		theScale.x *= -1;
	
		transform.localScale = theScale;

		
	}

	public void ResetPosition() {
		// Kinematic while placed at its start position, then dynamic again. The flips leave side 1
		// facing left and side 0 facing right, as Start does.
		gameObject.rigidbody2D.isKinematic = true;
		gameObject.transform.position = game.startPositions[side];
		gameObject.rigidbody2D.isKinematic = false;

		anim.SetFloat("speed", 0);

		if (side==1 && isFacingRight) {
			Flip ();
		}else if (side==0 && !isFacingRight) {
			Flip ();
		}
	}
}
