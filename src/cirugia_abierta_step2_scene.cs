using UnityEngine;

public class cirugia_abierta_step2_scene : MonoBehaviour {
	/// <summary>
	/// Read each frame by the step 2 game script; nothing here ever resets it to false.
	/// </summary>
	public bool colliding;
	
	// Use this for initialization
	void Start () {
		// No hay ninguna colision
		colliding = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Colision con los forceps
	void OnTriggerEnter(Collider col)
	{
		// Colision
		if (col.name == "tirador")
			colliding = true;
	}
	
	// Colision mantenida
	void OnTriggerStay(Collider col)
	{
		// Colision
		if (col.name == "tirador")
			colliding = true;
	}
}
