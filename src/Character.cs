using UnityEngine;

public class Character : MonoBehaviour {

	public int side;	//0-left; 1-right

	public Transform groundCheck;
	public LayerMask whatIsGround;
	float groundRadius = 0.2f;
	bool isGrounded;

	public float maxSpeed = 4.0f;
	bool isFacingRight;

	Animator anim;

	Game game;

	void Start () {
		game = Camera.main.GetComponent<Game>();
		anim = GetComponent<Animator>();
		anim.SetInteger("kitty", MApplication.instance.profile.kitty);

		//Face the net
		if (side!=1) {
			Flip();
		}
	}

	void FixedUpdate () {
		anim.SetBool("jump", !isGrounded);

		float h = Input.GetAxis("Horizontal");

		if(h > 0 && !isFacingRight)
			Flip();
		else if(h < 0 && isFacingRight)
			Flip();

		anim.SetFloat("speed", Mathf.Abs(h));

		rigidbody2D.velocity = new Vector2(h * maxSpeed, rigidbody2D.velocity.y);
	}

	void Update () {
		isGrounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);

		if (isGrounded && Input.GetButtonDown("Jump")) {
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
		gameObject.rigidbody2D.isKinematic = true;
		gameObject.transform.position = game.startPositions[side];
		gameObject.rigidbody2D.isKinematic = false;

		anim.SetFloat("speed", 0);

		// This leaves the kitty facing the net: right for side 0, left for side 1.
		if (side==1 && isFacingRight) {
			Flip ();
		}else if (side==0 && !isFacingRight) {
			Flip ();
		}
	}
}
