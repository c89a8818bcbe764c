/*
 * Records whether a mouse press began on this collider, until release.
 */
using UnityEngine;

public class cirugia_abierta_step1_scalpel : MonoBehaviour {

	public bool touching;
	
	void Start() {
		touching = false;
	}
       
	void Update () {
	}
	
	void OnMouseDown(){
		touching = true;
	}
	void OnMouseUp(){
		touching = false;
	}
}
