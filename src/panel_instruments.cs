/*
 * Draws a column of twelve texture buttons along the left 15% of the screen and turns presses
 * there into either a drag-scroll or a tap that selects a button. Update follows each press in
 * that column: it measures the press's duration and total vertical travel, and moves the scroll
 * offset by each frame's drag, which keeps coasting and decays after release. OnGUI lays out the
 * buttons inside a scroll view. When a button reports a hit, OnGUI records the button's index and
 * raises the private clicked_ flag. The next Update accepts that hit as a tap only if the press
 * was short and barely moved, and then sets the public clicked flag, which is read together with
 * clicked_option.
 */
using UnityEngine;

[System.Serializable]
public class panel_instruments : MonoBehaviour {

	/// <summary>
	/// Skin for the image buttons; OnGUI rewrites its button padding on every call.
	/// </summary>
	public GUISkin button_skin;
	public GUISkin line_skin;
	/// <summary>
	/// Button images in panel order; the button drawn with each one sets clicked_option to its
	/// position, from 0 for this one to 11 for tijeras_text.
	/// </summary>
	public Texture2D bisturi_text;
	public Texture2D cangrejo_text;
	public Texture2D clamp_text;
	public Texture2D clipadora_text;
	public Texture2D lapiz_coagulacion_text;
	public Texture2D pinza_atraumatica_text;
	public Texture2D pinza_hemostatica_curva_text;
	public Texture2D pinza_hemostatica_plana_text;
	public Texture2D pinzas_sin_dientes_text;
	public Texture2D portagujas_text;
	public Texture2D separador_text;
	public Texture2D tijeras_text;
	private Vector2 scrollPosition;//variable encargada del control del scrollpanel
	private bool pushed;//variable que se activa cuando se presiona la pantalla
	private int prev_y;//este es el ultimo punto de la pantalla en donde se presiono en el eje y
	private float d_y;//distancia recorrida en el eje y
	/// <summary>
	/// Raised by OnGUI when any button reports a hit, and cleared in Update's no-press branch right
	/// after that branch has checked it.
	/// </summary>
	private bool clicked_;
	/// <summary>
	/// Seconds the current or last press has lasted; it is reset only when a new press begins.
	/// </summary>
	private float timer_click;
	/// <summary>
	/// Total absolute vertical travel in pixels of the current or last press, used to tell a tap
	/// from a drag.
	/// </summary>
	private float acc_y;
	/// <summary>
	/// Set once a button hit passes the tap test; within this class it goes back to false only in
	/// Start.
	/// </summary>
	public bool clicked;
	/// <summary>
	/// Index of the last button that reported a hit, or -1 before any hit. It also changes on
	/// drags, so it marks a selection only when clicked is true.
	/// </summary>
	public int clicked_option;

	public virtual void Start () {
		pushed= false;
		clicked_= false;
		clicked= false;
		clicked_option=-1;
		timer_click=0;
		acc_y=0;
	}
	
	public virtual void Update () {

		// Input.mousePosition is measured from the bottom-left, so x under 15% of the width is the
		// panel column. Holding outside it takes the else branch and ends the gesture, so coming
		// back in starts a new one.
		if(Input.GetMouseButton(0) && Input.mousePosition.x < Screen.width*0.15f){
			// The timer and the travel are cleared when a press starts, so each gesture is measured
			// from its own start. They are kept after the release, since a button reports its hit in
			// the GUI pass that follows the release frame's Update.
			if(!pushed){
				timer_click=0;
				acc_y=0;
			}
			timer_click+= Time.deltaTime;
			if(pushed){
				// The step is taken only from the second frame of a press on, because before then
				// prev_y holds a point from an earlier press. Moving up gives a positive d_y,
				// which raises scrollPosition.y and moves the content up with the finger.
				d_y= Input.mousePosition.y - prev_y;
				acc_y+= Mathf.Abs(d_y);
			}
			pushed=true;
			// Stored as int, so the fractional part of the position is dropped before the next
			// difference.
			prev_y= (int)Input.mousePosition.y;
		}else {
			// A tap needs a button hit, a press under a quarter second and travel under 2.5% of
			// the screen height. On a 1080-pixel screen that is 27 pixels, so a 40-pixel drag
			// across a button scrolls without selecting it.
			if(clicked_ && timer_click < 0.25f && acc_y/Screen.height < 0.025f)
				clicked=true;
			pushed= false;
			clicked_= false;
		}
		// Applied every frame, pressed or not: while held, d_y is the latest drag step, and after
		// release it keeps moving the list by the last step.
		scrollPosition.y+= d_y;
		// The decay makes the list coast: a last step of 20 pixels is followed by 18, then 16.2,
		// and so on, about 200 pixels in all. While a held finger stays still, d_y is recomputed
		// as 0, so nothing drifts.
		d_y*= 0.9f;
	}
	
	/// <summary>
	/// Unity can call this several times per frame, once per GUI event, and GUILayout.Button
	/// returns true only on the event where the mouse is released over it.
	/// </summary>
	public virtual void OnGUI () {
		GUI.skin= line_skin;
		float y;
		float x;
		float height;
		float width;
		
		// On a 1920x1080 screen the divider is a 1-pixel box at x 288, starting at y 140.4 and
		// 799.2 pixels tall, leaving 13% of the height free at the top and at the bottom.
		x= Screen.width*0.150f;
		y= Screen.height*0.13f;
		width= 1;
		height= Screen.height - Screen.height*0.13f*2;
		
		GUI.Box(new Rect(x, y, width, height), "");
		
		// The scroll area covers the same vertical band as the divider, in the column to its left.
		GUILayout.BeginArea(new Rect(0,Screen.height*0.13f, Screen.width*0.15f, Screen.height - Screen.height*0.13f*2));
		
		// Both scrollbar styles are none, so no bars show and scrolling comes from Update. The
		// returned value is written back to scrollPosition, so Update continues from what the
		// scroll view last returned.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUIStyle.none, GUIStyle.none);
		
		GUI.skin= line_skin;
		// Padding is changed on the skin's shared box style, so it affects every box drawn with
		// this skin; zero keeps each separator at its set height.
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		// Each separator is one-thousandth of the screen height, about 1 pixel at 1080. One is
		// drawn before each button and one after the last, thirteen in all.
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		
		GUI.skin= button_skin;
		// Padding is 1% of the width, truncated to whole pixels: 19 on a 1920-wide screen, which
		// insets the image inside the button.
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		
		// Width and height both come from the screen width, so each button is square. At 1920x1080
		// each button is 288 pixels, and twelve of them take 3456 pixels in a 799-pixel area,
		// which is why the list needs scrolling.
		if(GUILayout.Button(bisturi_text, 	GUILayout.Width(Screen.width*0.150f), 
											GUILayout.Height(Screen.width*0.150f))){
		
			// This only marks the hit; whether it counts as a selection is decided by the next
			// Update.
			clicked_= true;
			clicked_option= 0;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
							
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		
		if(GUILayout.Button(cangrejo_text, 	GUILayout.Width(Screen.width*0.150f), 
											GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 1;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		if(GUILayout.Button(clamp_text, 	GUILayout.Width(Screen.width*0.150f), 
											GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 2;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		if(GUILayout.Button(clipadora_text, 	GUILayout.Width(Screen.width*0.150f), 
												GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 3;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		if(GUILayout.Button(lapiz_coagulacion_text, 	GUILayout.Width(Screen.width*0.150f), 
														GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 4;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		if(GUILayout.Button(pinza_atraumatica_text, 	GUILayout.Width(Screen.width*0.150f), 
														GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 5;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		if(GUILayout.Button(pinza_hemostatica_curva_text, 	GUILayout.Width(Screen.width*0.150f), 
															GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 6;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		if(GUILayout.Button(pinza_hemostatica_plana_text, 	GUILayout.Width(Screen.width*0.150f), 
															GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 7;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		if(GUILayout.Button(pinzas_sin_dientes_text, 	GUILayout.Width(Screen.width*0.150f), 
														GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 8;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		if(GUILayout.Button(portagujas_text, 	GUILayout.Width(Screen.width*0.150f), 
												GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 9;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		if(GUILayout.Button(separador_text, 	GUILayout.Width(Screen.width*0.150f), 
												GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 10;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		GUI.skin= button_skin;
		GUI.skin.button.padding.bottom= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.top= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.left= (int)(Screen.width*0.01f);
		GUI.skin.button.padding.right= (int)(Screen.width*0.01f);
		if(GUILayout.Button(tijeras_text, 	GUILayout.Width(Screen.width*0.150f), 
											GUILayout.Height(Screen.width*0.150f))){
		
			clicked_= true;
			clicked_option= 11;
		}
		
		GUI.skin= line_skin;
		GUI.skin.box.padding.bottom=0;
		GUI.skin.box.padding.top=0;
		GUI.skin.box.padding.left=0;
		GUI.skin.box.padding.right=0;
		GUILayout.Box("", 	GUILayout.Width(Screen.width*0.150f), 
							GUILayout.Height(Screen.height*0.001f));
		
		// These close the scroll view and the area in the reverse order of their opening, as
		// GUILayout requires.
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	}
}
