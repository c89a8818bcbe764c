/*
 * Sets touched when a press that began on this object is let go within 0.25 seconds.
 */
using UnityEngine;

[System.Serializable]
public class anatomy_object_interaction : MonoBehaviour {

	public bool touched;
	bool touched_;
	float timer;

	public void Start() {
		
		touched = false;
		touched_ = false;
		// While the timer is infinite, letting go never counts as a tap.
		timer = float.PositiveInfinity;
	}
	
	public void Update() {
	
		if(Input.GetMouseButton(0)) {		
			if(touched_) timer += Time.deltaTime;
		}
		else {		
			if(timer < 0.25f) touched = true;
			
			timer = float.PositiveInfinity;
			touched_ = false;
		}
	}
	
	public void OnMouseDown() {
	
		touched_ = true;
		timer = 0.0f;
	}
	
}
