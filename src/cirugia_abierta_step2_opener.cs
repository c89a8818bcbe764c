using UnityEngine;

/// <summary>
/// Converts vertical dragging into progress along four frozen animations, all kept at the same
/// normalizedTime.
/// </summary>
public class cirugia_abierta_step2_opener : MonoBehaviour {
	public GameObject opener;
	public GameObject opener_layer1;
	public GameObject opener_layer2;
	public GameObject opener_layer3;
	public bool touching;
	
	// Para raton poder click y mover
	private bool clicked;
	private float prev_y;
	
	// Use this for initialization
	void Start () {
		touching = false;
		clicked = false;
		// Poner inicio
		opener.animation["anim"].enabled = true;
	    opener.animation["anim"].weight = 1.0f;
	    // speed is zero, so time will not be advanced automatically.
	    opener.animation["anim"].speed = 0.0f;
	    // takes the start value of the animation.
	    opener.animation["anim"].normalizedTime = 0.0f;
		
		opener_layer1.animation["anim"].enabled = true;
	    opener_layer1.animation["anim"].weight = 1.0f;
	    opener_layer1.animation["anim"].speed = 0.0f;
	    opener_layer1.animation["anim"].normalizedTime = 0.0f;
		opener_layer2.animation["anim"].enabled = true;
	    opener_layer2.animation["anim"].weight = 1.0f;
	    opener_layer2.animation["anim"].speed = 0.0f;
	    opener_layer2.animation["anim"].normalizedTime = 0.0f;
		opener_layer3.animation["anim"].enabled = true;
	    opener_layer3.animation["anim"].weight = 1.0f;
	    opener_layer3.animation["anim"].speed = 0.0f;
	    opener_layer3.animation["anim"].normalizedTime = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// The first frame of a press only stores prev_y, so a stale position from an earlier press
		// never makes a jump.
		float inc_y = 0;
		
		if (Input.GetMouseButton(0))
		{
			if (!clicked) clicked = true;
			else {
				// The change is taken as a fraction of screen height and its sign is dropped, so
				// dragging up or down both open the layers. Moving 10% of the height in one 1/60 s
				// frame adds about 0.1*190/60 = 0.32.
				inc_y = (Input.mousePosition.y - prev_y)/Screen.height;
				opener.animation["anim"].normalizedTime += Time.deltaTime * Mathf.Abs(inc_y)*190;
				opener_layer1.animation["anim"].normalizedTime += Time.deltaTime * Mathf.Abs(inc_y)*190;
				opener_layer2.animation["anim"].normalizedTime += Time.deltaTime * Mathf.Abs(inc_y)*190;
				opener_layer3.animation["anim"].normalizedTime += Time.deltaTime * Mathf.Abs(inc_y)*190;
				
				// The check is made on the opener alone; the layers got the same increment, so
				// they cross 1 in the same frame.
				if (opener.animation["anim"].normalizedTime > 1)
				{
					opener.animation["anim"].normalizedTime = 1; // Fix it at the end
					opener_layer1.animation["anim"].normalizedTime = 1; // Fix it at the end
					opener_layer2.animation["anim"].normalizedTime = 1; // Fix it at the end
					opener_layer3.animation["anim"].normalizedTime = 1; // Fix it at the end
				}
			}
			prev_y = Input.mousePosition.y;
		}
		else
		{
			// Releasing resets clicked, so the next press starts again from its own prev_y.
			touching = false;
			clicked = false;
		}
	}
	
	// Keep beign touching
	void OnMouseDown()
	{
		touching = true;
	}
	
	// No more touching after that
	void OnMouseExit()
	{
		touching = false;
	}
}
