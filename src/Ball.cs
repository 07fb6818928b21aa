/*
 * Runs the ball of a two-sided game. It hangs weightless at a serve spot until its first collision
 * turns gravity on. After that, touching ground scores a point, and two cases count as a foul:
 * five Player touches in a row by the same object, or 1.2 seconds of near stillness. Every outcome
 * goes through ResetBall, which scores, moves the ball to a serve spot, resets both players and
 * may delay the bot.
 */
using UnityEngine;
using System;

public class Ball : MonoBehaviour {

	public bool isGrounded;
	public Transform groundCheck;
	public LayerMask whatIsGround;

	/// <summary>
	/// Radius of the ground probe; any overlap with whatIsGround counts as a landing.
	/// </summary>
	float groundRadius = 0.5f;
	/// <summary>
	/// Seconds the ball may stay nearly still under gravity before a foul is called.
	/// </summary>
	float foulTimer=1.2f;
	int foulCounter=4;

	/// <summary>
	/// Mirrors rigidbody2D.gravityScale; zero means the ball is waiting at its serve spot and
	/// cannot be fouled for stillness.
	/// </summary>
	float gravity;
	BotController bot;
	Character character;
	MLabel eventLabel;
	MSound hit, point;
	Game game;

	GameObject lastContact;

	MSprite pointer;
	// Use this for initialization
	void Start () {
		bot = GameObject.Find("bot").GetComponent<BotController>();
		character = GameObject.Find("character").GetComponent<Character>();

		game = Camera.main.GetComponent<Game>();
		eventLabel = game.getLabel("eventLabel");
		pointer =  game.getSprite("Pointer");
		pointer.renderer.sortingLayerName = "back";
		pointer.gameObject.transform.position = new Vector3 (0, MApplication.instance.worldViewArea.yMax, 0);	

		hit = game.getSound("HitSnd");
		point = game.getSound("PointSnd");

		// Serve from the character's half: one eighth of the view width left or right of centre,
		// raised by the sprite height.
		if (character.side==0) {
						gameObject.transform.position = new Vector3 (-MApplication.instance.worldViewArea.width / 8, 0+gameObject.GetComponent<MSprite>().height, 0);
				} else {
						gameObject.transform.position = new Vector3 (MApplication.instance.worldViewArea.width / 8, 0+gameObject.GetComponent<MSprite>().height, 0);
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		// The first collision after a reset switches gravity on.
		if (gravity==0){
			gameObject.rigidbody2D.gravityScale = 0.7f;
			gravity = 0.7f;
		}
		if (coll.gameObject.tag == "Player") {
			hit.play();

			if (lastContact!= coll.gameObject) {
				lastContact = coll.gameObject;
				foulCounter = 4;
			} else {
				// A new toucher sets the counter to 4, so the same object's fifth touch in a row
				// brings it to 0 and fouls.
				foulCounter--;
				if (foulCounter<=0) {
					ResetBall();
					eventLabel.text = "Foul!";
				}

			}
		} 	
	}
	void FixedUpdate () {
		isGrounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		// Counts down only while gravity is on; any speed of 0.1 or more restores the full 1.2
		// seconds.
		if (gameObject.rigidbody2D.velocity.magnitude < 0.1 && gravity !=0) {
			foulTimer-=Time.deltaTime;
			if (foulTimer<=0) {
				ResetBall();
				eventLabel.text = "Foul!";
				foulTimer = 1.2f;
			}
		} else {
			foulTimer = 1.2f;
		}
	}
	// Update is called once per frame
	void Update () {
		// While the ball is above the view, the pointer marks its x at the top edge on the main
		// layer.
		if (gameObject.transform.position.y > MApplication.instance.worldViewArea.yMax) {
			pointer.renderer.sortingLayerName = "main";
						pointer.gameObject.transform.position = new Vector3 (gameObject.transform.position.x, MApplication.instance.worldViewArea.yMax, 0);			
				} else {
			pointer.renderer.sortingLayerName = "back";
		}
		if (isGrounded) {

			point.play();

			// Cleared so later Update calls do not score again before the next FixedUpdate probe.
			isGrounded = false;

			ResetBall();
			eventLabel.text = "Point!";

		}
	}


	public void ResetBall() {
		// Kinematic during the move, then dynamic with gravity off, so the ball hangs until
		// touched.
		gameObject.rigidbody2D.isKinematic = true;
		// A ball left of centre gives score index 1 and serves from the right. Random.Range with
		// int bounds returns 1 or 2, so a bot on the serving side waits 1 or 2 seconds.
		if (gameObject.transform.localPosition.x<0) {
			game.SetScore(1);
			gameObject.transform.position = new Vector3 (MApplication.instance.worldViewArea.width / 8, 0+gameObject.GetComponent<MSprite>().height, 0);
			if (bot.side == 1) {
				bot.waitUntilFirstHit=UnityEngine.Random.Range(1,3);
			}
		} else {
			game.SetScore(0);
			gameObject.transform.position = new Vector3 (-MApplication.instance.worldViewArea.width / 8, 0+gameObject.GetComponent<MSprite>().height, 0);
			if (bot.side == 0) {
				bot.waitUntilFirstHit=UnityEngine.Random.Range(1,3);
			}
		}

		gameObject.rigidbody2D.isKinematic = false;
		gameObject.rigidbody2D.gravityScale = 0;
		gravity = 0;
		bot.ResetPosition();
		character.ResetPosition();
		foulCounter = 4;
		foulTimer = 1.2f;
		lastContact = null;
	}
}
