/*
 * Shows a vertical strip of sixteen image buttons in the left 15% of the screen, scrolled by
 * dragging with momentum, and reports a tap on one through the public clicked flag and
 * clicked_option index. Update reads the raw mouse to move the scroll offset and to time and
 * measure each press, while OnGUI draws the strip and marks which button the GUI system hit. A hit
 * only becomes clicked in the next Update, and only when the press was short and nearly still, so
 * a drag that ends over a button does not select it.
 */
using UnityEngine;

[System.Serializable]
public class panel_anatomy : MonoBehaviour {

	/// <summary>
	/// line_skin styles the thin divider boxes and button_skin the image buttons; OnGUI overwrites
	/// the padding of each skin's box or button style every time it switches to that skin.
	/// </summary>
	public GUISkin button_skin;
	public GUISkin line_skin;
	
	/// <summary>
	/// One picture per button; the index a button writes to clicked_option follows the drawing
	/// order in OnGUI, not the order of these fields, e.g. utero_text is 0 and
	/// arteria_ovarica_d_text is 12.
	/// </summary>
	public Texture2D arteria_ovarica_d_text;
	public Texture2D arteria_ovarica_i_text;
	public Texture2D arteria_uterina_d_text;
	public Texture2D arteria_uterina_i_text;
	public Texture2D bolsa_ovarica_d_text;
	public Texture2D bolsa_ovarica_i_text;
	public Texture2D ligamento_d_text;
	public Texture2D ligamento_i_text;
	public Texture2D mesometrio_text;
	public Texture2D ovario_i_text;
	public Texture2D ovario_d_text;
	public Texture2D utero_text;
	public Texture2D vena_ovarica_d_text;
	public Texture2D vena_ovarica_i_text;
	public Texture2D vena_uterina_d_text;
	public Texture2D vena_uterina_i_text;
	
	/// <summary>
	/// Offset of the scroll view; Update pushes it by the drag delta and OnGUI takes back the value
	/// GUILayout.BeginScrollView returns.
	/// </summary>
	private Vector2 scrollPosition;
	
	/// <summary>
	/// pushed is true once a press inside the strip has lasted at least one frame, so the first
	/// frame of a press only records prev_y and never computes a delta against a stale position.
	/// </summary>
	private bool pushed;
	private int prev_y;
	/// <summary>
	/// Vertical mouse movement in pixels over the last frame, which also serves as the scroll
	/// velocity that keeps decaying after release.
	/// </summary>
	private float d_y;
	
	/// <summary>
	/// Set by a button in OnGUI, then checked and cleared in the following Update.
	/// </summary>
	private bool clicked_;

	/// <summary>
	/// timer_click and acc_y describe the current or last press: how long it lasted in seconds and
	/// how far the mouse travelled vertically in pixels, summed as absolute values so an
	/// up-and-back wiggle still counts.
	/// </summary>
	private float timer_click;
	private float acc_y;
	
	/// <summary>
	/// Becomes true when a tap is accepted; within this class only Start sets it back to false.
	/// </summary>
	public bool clicked;
	/// <summary>
	/// Index 0 to 15 of the last button the GUI hit, or -1 before any; it is written on every hit,
	/// even one later rejected as a drag, so read it together with clicked.
	/// </summary>
	public int clicked_option;
	
	// Use this for initialization
	void Start () {
		// Everything starts idle; scrollPosition and d_y keep their default zero.
		pushed = false;
		clicked_ = false;
		
		clicked = false;
		clicked_option = -1;
		
		timer_click = 0;
		acc_y = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Si se presiona el raton
		// Mientras el raton siga dentro de la posicion del boton
		if(Input.GetMouseButton(0) && Input.mousePosition.x < Screen.width*0.15f){
				
			// A new press is timed and measured from zero; both are kept after the release, since a
			// button reports its hit in the GUI pass that follows the release frame's Update.
			if(!pushed){
				timer_click = 0;
				acc_y = 0;
			}
			// Accumulates only while held inside the strip; moving past x = 15% with the button
			// down falls into the else branch, ends the press, and makes a return count as a new
			// press with a fresh timer.
			timer_click += Time.deltaTime;
			
			// Si apenas se presiona por primera vez obtiene el prev_y
			if(pushed){
				// Input.mousePosition.y grows upward, so dragging up gives a positive d_y, and
				// adding it to scrollPosition.y below moves the content up with the pointer.
				d_y = Input.mousePosition.y - prev_y;
				acc_y += Mathf.Abs(d_y);
			}
			
			// Determina que se ha presionado
			pushed = true;
			// Stored as int, so sub-pixel positions are truncated before the next delta.
			prev_y = (int)Input.mousePosition.y;
			
		}else{
			
			// Se queda fija la posicion donde se solto
			// Determina que se solto de el boton
			if(clicked_){
				// A tap must last under 0.25 s and move under 2.5% of the screen height in total;
				// at 1080 pixels high that is 27 pixels, so a 0.2 s press that wanders 30 pixels
				// counts as a drag and clicked is left unchanged.
				if(timer_click < 0.25f && acc_y/Screen.height < 0.025f)
					clicked = true;
			}
			
			pushed = false;
			// Clearing clicked_ on every frame without a press means a button hit counts only in
			// the Update right after the GUI pass that reported it.
			clicked_=false;
			
		}
		
		// Runs every frame, pressed or not, so after release the strip coasts: d_y shrinks by 10%
		// per frame, e.g. 20, 18, 16.2 pixels, until the motion is negligible.
		scrollPosition.y = scrollPosition.y + d_y;
		d_y = d_y * 0.9f;
	}
	
	/// <summary>
	/// Draws a one-pixel vertical divider at the strip's right edge, then the scrollable column: a
	/// thin line box before each of the sixteen buttons and one after the last.
	/// </summary>
	void OnGUI() {
		float x;
		float y;
		float width;
		float height;
		
		GUI.skin = line_skin;
		
		// The divider spans the middle 74% of the screen height, leaving 13% free above and below,
		// the same span as the button area.
		x = Screen.width*0.15f;
		y = Screen.height*0.13f;
		width = 1;
		height = Screen.height - Screen.height*0.13f*2;
		GUI.Box(new Rect(x, y, width, height), string.Empty);
		
		// The area rectangle matches the strip that Update tests against (x below 15% of the
		// width), so the raw-mouse drag and the GUI buttons cover the same region.
		GUILayout.BeginArea(new Rect(0, Screen.height*0.13f , Screen.width*0.15f, Screen.height - Screen.height*0.13f*2));
		// With GUIStyle.none for both scrollbars none are drawn, and the drag code in Update moves
		// the view. The buttons alone are 16 squares of 15% of the width, so at 1920 by 1080 they
		// take 16 × 288 = 4608 pixels inside a 799-pixel-high viewport.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUIStyle.none, GUIStyle.none);
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			// Divider line at the full strip width and 0.1% of the screen height, about 1 pixel at
			// 1080 high.
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			// Button padding is 1% of the screen width on each side, insetting the picture within
			// the square button; at 1920 wide that is 19 pixels, truncated from 19.2.
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			// GUILayout.Button returns true on the GUI event that completes a click on it; this
			// only records the hit and its index, and Update decides whether it becomes a tap.
			if (GUILayout.Button(utero_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 0;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			// Index 1; each later block repeats the same skin, padding and size setup, with the
			// index rising by one in drawing order.
			if (GUILayout.Button(mesometrio_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 1;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			// In every left and right pair the _d texture gets the even index and the _i texture
			// the odd one, including the ovario pair, whose fields are declared in the other
			// order.
			if (GUILayout.Button(arteria_uterina_d_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 2;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			if (GUILayout.Button(arteria_uterina_i_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 3;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			if (GUILayout.Button(vena_uterina_d_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 4;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			if (GUILayout.Button(vena_uterina_i_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 5;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			// Indices 6 and 7 are the bolsa_ovarica pair.
			if (GUILayout.Button(bolsa_ovarica_d_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 6;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			if (GUILayout.Button(bolsa_ovarica_i_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 7;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			if (GUILayout.Button(ovario_d_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 8;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			if (GUILayout.Button(ovario_i_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 9;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			// Indices 10 and 11 are the ligamento pair.
			if (GUILayout.Button(ligamento_d_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 10;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			if (GUILayout.Button(ligamento_i_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 11;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			if (GUILayout.Button(arteria_ovarica_d_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 12;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			if (GUILayout.Button(arteria_ovarica_i_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 13;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			if (GUILayout.Button(vena_ovarica_d_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 14;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));

			GUI.skin = button_skin;
			GUI.skin.button.padding.bottom = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.top = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.left = (int)(Screen.width*0.01f);
			GUI.skin.button.padding.right = (int)(Screen.width*0.01f);
			// Index 15 is the last option, so clicked_option stays within -1 to 15.
			if (GUILayout.Button(vena_ovarica_i_text, GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.width*0.15f))){
				clicked_ = true;
				clicked_option = 15;
			}
			
			GUI.skin = line_skin;
			GUI.skin.box.padding.bottom = 0;
			GUI.skin.box.padding.top = 0;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			// Closing line after the last button, so the final item is framed like the others.
			GUILayout.Box(string.Empty,  GUILayout.Width(Screen.width*0.15f), GUILayout.Height(Screen.height*0.001f));
			
		// The End calls close the scroll view and then the area, the reverse of the Begin calls,
		// as GUILayout requires.
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	}
	
}
