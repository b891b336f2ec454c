/*
 * Moves and turns the attached object every physics step: Left Command with Up or Down lifts or
 * lowers it, otherwise the input axes move it in its local plane, and a, d and space steer it.
 */
using UnityEngine;

public class observermove : MonoBehaviour {

	public float speed;
	public float rotationspeed;
	private float rotY;
	
	// Use this for initialization
	void Start () {
		
		rotY = 0;
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		Vector3 mov = new Vector3(0, 0, 0);
		
		if (Input.GetKey (KeyCode.LeftCommand)) {
			if (Input.GetKey (KeyCode.UpArrow)) {
				
				mov = new Vector3 (0, 1, 0);
			}
			if (Input.GetKey (KeyCode.DownArrow)) {
				
				mov = new Vector3 (0, -1, 0);
			}
		} 
		else {
			
			float moveHorizontal = Input.GetAxis ("Horizontal");
			float moveVertical = Input.GetAxis ("Vertical");
			
			mov = new Vector3 (moveHorizontal, 0, moveVertical);
		}
		
		transform.Translate(mov * speed * Time.deltaTime);
		
		
		if (Input.GetKey("a")){
			rotY -= rotationspeed;
		}
		if (Input.GetKey("d")){
			rotY += rotationspeed;
		}
		if (Input.GetKey("space")){
			rotY = 0;
		}
		
		// rotY builds up and is applied each step as a turn rate, so with rotationspeed 1, ten
		// steps of d give 10 degrees per step; space stops the turning but keeps the heading.
		transform.Rotate(0,rotY,0);
	}
}
