/*
 * Lets the user turn the body object about its vertical axis by dragging up or down after pressing
 * on this object's collider. Start sets it to 180 degrees, and each drag is clamped to between 155
 * and 205 degrees.
 */
using UnityEngine;

[System.Serializable]
public class cirugia_abierta_step1_cloth : MonoBehaviour {

	public GameObject body;
	
	private bool touching;
	private int prev_y;
	
	// Use this for initialization
	void Start () {
		touching = false;
		body.transform.rotation = Quaternion.Euler(90, 180, 0);
	}
	
	// Update is called once per frame
	void Update () {

		float dy;
		
		if(touching && Input.GetMouseButton(0)){
			
			// A 10-pixel rise on a 1000-pixel-wide screen gives 0.01, which turns yaw down 1.5
			// degrees.
			dy = (Input.mousePosition.y-prev_y)/Screen.width;
			
			body.transform.rotation = Quaternion.Euler(90, body.transform.rotation.eulerAngles.y -dy*150, 0);
			
			if(body.transform.rotation.eulerAngles.y < 155)body.transform.rotation = Quaternion.Euler(90, 155, 0);
			if(body.transform.rotation.eulerAngles.y > 205)body.transform.rotation = Quaternion.Euler(90, 205, 0);
			
			prev_y = (int)Input.mousePosition.y;
			
		}
		
		if(!Input.GetMouseButton(0))
			touching = false;
	}
	
	void OnMouseDown(){
		touching = true;
		prev_y = (int)Input.mousePosition.y;
	}
	
	void OnMouseUp(){
		touching = false;
	}

}
