/*
 * Moves the character on the ground plane from the W, A, S and D keys, sets the animator's Walking
 * flag, and turns the model toward the direction it just moved. The A, D and S presses change the
 * stored heading. Each held key then steps the position along that heading. Frame-to-frame
 * positions supply the facing direction.
 */
using UnityEngine;

public class Walking : MonoBehaviour {

	public Animator anim;
  	private bool walking;
  	/// <summary>
  	/// Holds one of four headings: forward is +z, backward is -z, right is +x and left is -x.
  	/// </summary>
  	private string orientation;
  	private bool rotate;
  	private Vector3 curLoc;
  	private Vector3 prevLoc;
  	private bool backwards;
  	/// <summary>
  	/// Multiplies fixedDeltaTime to give the Lerp fraction per frame. With a fixedDeltaTime of 0.02
  	/// and the default 10, the rotation moves 0.2 of the way to the target each frame.
  	/// </summary>
  	public float lookSpeed = 10.0f;

  	// Use this for initialization
  	void Start () {
  		orientation = "forward";

  	}
  	
  	// Update is called once per frame
  	void Update () {
   		// prevLoc keeps last frame's position before this frame's steps, so transform.position -
   		// prevLoc is the movement direction fed to LookRotation.
   		prevLoc = curLoc;
   		curLoc = transform.position;
   		
   		// Orientation manipulation when turning
   		if (Input.GetKeyDown (KeyCode.A)) {
   			// A turns the heading a quarter to the left: forward to left to backward to right to
   			// forward.
   			if (orientation == "forward"){
   				orientation = "left";
   			}
   			else if (orientation == "backward") {
   				orientation = "right";
   			}
   			else if (orientation == "right") {
   				orientation = "forward";
   			}
   			else if (orientation == "left") {
   				orientation = "backward";
   			}
   		}

   		// D runs the same cycle in reverse.
   		if (Input.GetKeyDown (KeyCode.D)) {
  			if (orientation == "forward"){
   				orientation = "right";
   			}
   			else if (orientation == "backward") {
   				orientation = "left";
   			}
   			else if (orientation == "right") {
   				orientation = "backward";
   			}
   			else if (orientation == "left") {
   				orientation = "forward";
   			}
   		}

   		// Pressing S flips to the opposite heading; the held-S block below then walks that new
   		// way.
   		if (Input.GetKeyDown (KeyCode.S)) {
  			if (orientation == "forward"){
   				orientation = "backward";
   			}
   			else if (orientation == "backward") {
   				orientation = "forward";
   			}
   			else if (orientation == "right") {
   				orientation = "left";
   			}
   			else if (orientation == "left") {
   				orientation = "right";
   			}
   		}

   		// Movement Animations
   		if (Input.GetKey (KeyCode.A)) {
   			// Each held key adds 5 units per second along the heading, so holding A and W together
   			// moves 10 per second.
   			walking = true;
			anim.SetBool ("Walking", walking);
			
   			if (orientation == "forward") {
				curLoc.z += 5 * Time.deltaTime;
			}
			else if (orientation == "backward") {
				curLoc.z -= 5 * Time.deltaTime;
			}
			else if (orientation == "right") {
				curLoc.x += 5 * Time.deltaTime;
			}
			else if (orientation == "left") {
				curLoc.x -= 5 * Time.deltaTime;
			}
			
		    transform.position = curLoc;
		    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(transform.position-prevLoc), Time.fixedDeltaTime * lookSpeed);
   		}

		if (Input.GetKey (KeyCode.D)) {
   			walking = true;
			anim.SetBool ("Walking", walking);
			
   			if (orientation == "forward") {
				curLoc.z += 5 * Time.deltaTime;
			}
			else if (orientation == "backward") {
				curLoc.z -= 5 * Time.deltaTime;
			}
			else if (orientation == "right") {
				curLoc.x += 5 * Time.deltaTime;
			}
			else if (orientation == "left") {
				curLoc.x -= 5 * Time.deltaTime;
			}
			
		    transform.position = curLoc;
		    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(transform.position-prevLoc), Time.fixedDeltaTime * lookSpeed);
   		}

		if (Input.GetKey (KeyCode.W)) {
   			backwards = false;
			walking = true;
			anim.SetBool ("Walking", walking);
			
   			if (orientation == "forward") {
				curLoc.z += 5 * Time.deltaTime;
			}
			else if (orientation == "backward") {
				curLoc.z -= 5 * Time.deltaTime;
			}
			else if (orientation == "right") {
				curLoc.x += 5 * Time.deltaTime;
			}
			else if (orientation == "left") {
				curLoc.x -= 5 * Time.deltaTime;
			}
			
		    transform.position = curLoc;
		    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(transform.position-prevLoc), Time.fixedDeltaTime * lookSpeed);
   		}

   		if (Input.GetKey (KeyCode.S)) {
   			backwards = true;
   			walking = true;
			anim.SetBool ("Walking", walking);
			
   			if (orientation == "forward") {
				curLoc.z += 5 * Time.deltaTime;
			}
			else if (orientation == "backward") {
				curLoc.z -= 5 * Time.deltaTime;
			}
			else if (orientation == "right") {
				curLoc.x += 5 * Time.deltaTime;
			}
			else if (orientation == "left") {
				curLoc.x -= 5 * Time.deltaTime;
			}
			
		    transform.position = curLoc;
		    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(transform.position-prevLoc), Time.fixedDeltaTime * lookSpeed);
		}

		// Releasing any one key clears Walking, even while another is held; that key sets it again
		// next frame.
		if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.A))
		{
			walking = false;
			anim.SetBool ("Walking", walking);
		}
	}

}
