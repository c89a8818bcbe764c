/*
 * Turns one-finger drags into rotation. A sideways drag spins object_x, and an up-or-down drag
 * tilts object_y, with its local rotation x held between -0.7 and 0.7. Only presses between 15%
 * and 70% of the screen width count. Motion carries on after release and slowly fades.
 */
using UnityEngine;

[System.Serializable]
public class anatomy_user_interaction : MonoBehaviour {
	
	int prev_pos_x;
	int prev_pos_y;
	bool first_click;
	GameObject object_x;
	GameObject object_y;
	bool double_touch;
	
	float dx;
	float dy;

	public void Awake() {
		
		first_click = true;
		
		object_x = GameObject.Find("/main_object/object_y/object_x");
		object_y = GameObject.Find("/main_object/object_y");
		
		double_touch = false;
		dx = 0;
		dy = 0;
	}
	
	public void Update() {
		
		int px, py;
		
		// Once a second touch is seen, drags are ignored until the button is released.
		if(Input.touchCount > 1) double_touch = true;
		
		// Take mouse position, only when on the 3D object
		if(Input.GetMouseButton(0) && ! double_touch) {
			if(Input.mousePosition.x > Screen.width*0.15f) {
				if(Input.mousePosition.x < Screen.width - Screen.width*0.30f) {
					px = (int) Input.mousePosition.x;
					py = (int) Input.mousePosition.y;
					
					// The first frame only records the position, so an old previous point cannot
					// cause a jump.
					if(first_click) first_click = false;
					else {
						// Moves are scaled by screen size: 20 pixels on a 1000-wide screen gives
						// dx 0.02, and the spin step is 0.1.
						dx = (px - prev_pos_x)/(Screen.width*1.0f);
						dy = (py - prev_pos_y)/(Screen.height*1.0f);
					}
						
					prev_pos_x = px;
					prev_pos_y = py;
				}
				else first_click = true;
			}
			else first_click = true;
		}
		else first_click = true;
		
		if(! Input.GetMouseButton(0)) double_touch = false;
		
		// Rotate objects
		object_x.transform.RotateAround(-object_x.transform.up, dx*5);
		Quaternion rotation = object_y.transform.localRotation;
		rotation.x = object_y.transform.localRotation.x + dy*2.5f;
		object_y.transform.localRotation = rotation;
		
		if(object_y.transform.localRotation.x > 0.7f) {
			rotation = object_y.transform.localRotation;
			rotation.x = 0.7f;
			object_y.transform.localRotation = rotation;
		}
		if(object_y.transform.localRotation.x < -0.7f) {
			rotation = object_y.transform.localRotation;
			rotation.x = -0.7f;
			object_y.transform.localRotation = rotation;
		}
		
		// Each frame keeps 90% of the motion, so after 22 frames under a tenth is left.
		dx *= 0.9f;
		dy *= 0.9f;
	}
	
}
