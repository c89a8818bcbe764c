/*
 * Gives a renderer three looks: the colour and transparency of its material, a white highlight
 * that pulses in blue, and a see-through version. Awake saves the starting RGB, material and
 * shader. Select and Reset both put the saved material and shader back, which undoes Transparent.
 * Select then turns the colour white and starts the pulse that Update drives. Reset puts the saved
 * colour back and stops the pulse.
 */
using UnityEngine;

[System.Serializable]
public class anatomy_object_actions : MonoBehaviour {
	
	Vector3 color_or;
	Shader shader;
	Material material;
	float pulse;
	int direction;
	
	bool selected;

	public void Awake() {
		color_or = new Vector3(renderer.material.GetColor("_Color").r,
			renderer.material.GetColor("_Color").g, 
			renderer.material.GetColor("_Color").b);
		
		material = renderer.material;
		shader = renderer.material.shader;	
		
		selected = false;
	}
	
	public void Update() {
	
		// Highlight
		if(selected) {
			// Pulse moves between about 0 and 1 at 0.75 per second. The clamp holds blue at 0.5
			// for the lower half, so pulse 0.2 gives a blue of 0.5.
			pulse += Time.deltaTime*direction*0.75f;
			
			if(pulse < 0.0f) direction = 1;
			if(pulse > 1.0f) direction = -1;
			
			Color color = renderer.material.color;
			color.b = Mathf.Clamp(pulse, 0.5f, 1.0f);
			renderer.material.color = color;
		}
	}
	
	public void Select() {
	
		renderer.material = material;
		renderer.material.shader = shader;
		
		Color color = renderer.material.color;
		color.a = 1.0f;
		color.r = 1;
		color.g = 1;
		color.b = 1;
		renderer.material.color = color;
		
		selected = true;
		// The pulse starts at the top and falls first.
		pulse = 1.0f;
		direction = -1;
	}
	
	public void Reset() {
	
		renderer.material = material;
		renderer.material.shader = shader;
		
		Color color = renderer.material.color;
		color.a = 1.0f;
		color.r = color_or[0];
		color.g = color_or[1];
		color.b = color_or[2];
		renderer.material.color = color;
		
		selected = false;
	}
	
	public void Transparent() {
	
		// The 0.65 alpha needs this shader to show. Select or Reset later put back the saved
		// shader.
		renderer.material.shader = Shader.Find("Custom/Transparent/Diffuse+5");
		Color color = renderer.material.color;
		color.a = 0.65f;
		renderer.material.color = color;
	}
	
}
