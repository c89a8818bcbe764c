using UnityEngine;

/// <summary>
/// Drives the step as a state machine: forceps rise into view, the trainee drags them onto the
/// target zone, they glide to a fixed pose, the camera moves in, then vertical dragging opens the
/// layers.
/// </summary>
public class cirugia_abierta_step2_game : MonoBehaviour {
	public GameObject forceps;
	public GameObject scene;
	private cirugia_abierta_step2_scene scene_sc;
	public GameObject forceps_or1;
	public GameObject forceps_or2;
	public GameObject collision_zone;
	public GameObject opener;
	private cirugia_abierta_step2_opener opener_sc;
	public GameObject opener_layer1;
	public GameObject opener_layer2;
	public GameObject opener_layer3;
	public Camera main_camera;
	public GUISkin skin_panel;
	public GUISkin skin_panel_mal;
	public GUISkin skin_i;
	private string idioma;
	private string plataforma;
	private languages languages_script;
	private interface_ios script_interface_ios;
	/// <summary>
	/// State 5 is set once the opening animation reaches its end; no branch in Update handles it,
	/// so the step then stays idle.
	/// </summary>
	private int state; // -1: Finalizado, 0: acerca forceps a campo, 1: Bloqueado y movimiento forceps, 2: forceps se coloca bien, 3: camara se acerca, 4: apartura, 5: corte
	/// <summary>
	/// Update advances only while this is false; it starts false here, so play begins without the
	/// help panel until the info button is pressed.
	/// </summary>
	private bool ayuda;
	private string ayuda_id;
	private bool clicked;
	
	// Use this for initialization
	void Start () {
		// Control de rotacion de pantalla
		Screen.orientation = ScreenOrientation.LandscapeRight;
		// Si es android no puede haber interface de ios
		// Localizar esta en pantalla
		script_interface_ios = (interface_ios)GameObject.Find ("interface_ios").GetComponent("interface_ios");
		// Si la plataforma es android debe estar desactivado
		plataforma = PlayerPrefs.GetString("Plataforma");
		if (plataforma == "Android")
			script_interface_ios.enabled = false;
		// Localizar idioma en pantalla
		languages_script = (languages)this.GetComponent(typeof(languages));
		// Estado actual es 0
		state = 0;
		
		ayuda_id = "instruccion";
		clicked = false;
		
		scene_sc = (cirugia_abierta_step2_scene)scene.GetComponent(typeof(cirugia_abierta_step2_scene));
		opener_sc = (cirugia_abierta_step2_opener)opener.GetComponent(typeof(cirugia_abierta_step2_opener));
		
		// The four animations are frozen at speed zero and scrubbed by hand through
		// normalizedTime, so they all have to start at 0 to stay in step with each other.
		opener.animation["anim"].enabled = true;
	    opener.animation["anim"].weight = 1.0f;
	    // speed is zero, so time will not be advanced automatically.
	    opener.animation["anim"].speed = 0.0f;
	    // takes the start value of the animation.
	    opener.animation["anim"].normalizedTime = 0.0f;
		
		opener_layer1.animation["anim"].enabled = true;
	    opener_layer1.animation["anim"].weight = 1.0f;
	    // speed is zero, so time will not be advanced automatically.
	    opener_layer1.animation["anim"].speed = 0.0f;
	    // takes the start value of the animation.
	    opener_layer1.animation["anim"].normalizedTime = 0.0f;
		
		opener_layer2.animation["anim"].enabled = true;
	    opener_layer2.animation["anim"].weight = 1.0f;
	    // speed is zero, so time will not be advanced automatically.
	    opener_layer2.animation["anim"].speed = 0.0f;
	    // takes the start value of the animation.
	    opener_layer2.animation["anim"].normalizedTime = 0.0f;
		
		opener_layer3.animation["anim"].enabled = true;
	    opener_layer3.animation["anim"].weight = 1.0f;
	    // speed is zero, so time will not be advanced automatically.
	    opener_layer3.animation["anim"].speed = 0.0f;
	    // takes the start value of the animation.
	    opener_layer3.animation["anim"].normalizedTime = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		float distance = 0;
		// Si las ayudace estan quitadas no hacer nada
		if (!ayuda)
		{
			if (state == 0)
			{
				// Rises at 7 units per second until clamped at y = -1.853, so the entry length
				// depends only on the starting height.
				forceps.transform.position = 
					new Vector3(forceps.transform.position.x, 
					            forceps.transform.position.y + (Time.deltaTime * 7), 
					            forceps.transform.position.z);
				
				if (forceps.transform.position.y >= -1.853f)
				{
					forceps.transform.position = 
						new Vector3(forceps.transform.position.x, 
						            -1.853f, 
						            forceps.transform.position.z);
					state = 1;
				}
			}
			if (state == 1)
			{
				// Once the button has been pressed, clicked stays true, so the forceps keep
				// following the pointer even after release.
				if (Input.GetMouseButton(0)) clicked = true;
				if (clicked)
				{
					Vector3 point = Input.mousePosition;
					Ray ray = main_camera.ScreenPointToRay(point);
					RaycastHit hit = new RaycastHit();
					// If the ray hits nothing, the forceps stay where they are.
					if (!Physics.Raycast(ray, out hit)) hit.point = forceps.transform.position;
					Vector3 worldPos = hit.point;
					
					forceps.transform.position = 
						new Vector3(worldPos.x, 
						 		    forceps.transform.position.y, 
						            forceps.transform.position.z);
					
					forceps.transform.position = 
						new Vector3(forceps.transform.position.x, 
						 		    worldPos.y, 
						            forceps.transform.position.z);
				}
				// Set by the trigger on the scene object when the collider named "tirador" enters
				// it; the zone is then hidden so it no longer shows.
				if (scene_sc.colliding)
				{
					state = 2;
					collision_zone.active = false;
				}
			}
			if (state == 2)
			{
				// Moves at most 1 unit per second toward the fixed pose; the 0.01 threshold ends
				// the glide, because an exact float match might never be reached.
				forceps.transform.position = Vector3.MoveTowards(forceps.transform.position,
					new Vector3(-0.335f, -1.092f, 5.893f),Time.deltaTime);
				distance = Vector3.Distance(forceps.transform.position,
					new Vector3(-0.335f, -1.092f, 5.893f));
				// Si llega a menos de 0.01 apartarse
				if (distance < 0.01f)
				{
					state = 3;
					// The moving forceps are swapped for the two placed copies, which are shown
					// from here on.
					forceps.active = false;
					forceps_or1.active = true;
					forceps_or2.active = true;
				}
			}
			if (state == 3)
			{
				main_camera.transform.position = 
					new Vector3(main_camera.transform.position.x, 
					            main_camera.transform.position.y, 
					            main_camera.transform.position.z + (Time.deltaTime * 2));
				
				// Advances z at 2 units per second and clamps at 1.241; the same stop value is
				// used in step 3.
				if (main_camera.transform.position.z >= 1.241f)
				{
					main_camera.transform.position = 
						new Vector3(main_camera.transform.position.x, 
						            main_camera.transform.position.y, 
						            1.241f);
					state = 4;
					// The opener script is enabled only here, so drag input cannot scrub the
					// animations before the camera has arrived.
					opener_sc.enabled = true;
				}
			}
			if (state == 4)
			{
				// The opener clamps normalizedTime to 1, so this equality check is reached once
				// the drag completes.
				if (opener.animation["anim"].normalizedTime >= 1)
				{
					// Desabilitar para que no genere mas toque pantall
					opener_sc.enabled = false;
					state = 5;
				}
			}
		}
	}
	
	// Pintado en pantalla de interfaz
	void OnGUI()
	{
		float xsize = 0;
		
		float ysize = 0;
		float xpos = 0;
		float ypos = 0;
		
		// Centrado titulo
		script_interface_ios.titulo = languages_script.GiveMeMessage("cirugia_abierta"); 
		
		// Si ayuda esta activado enseñarla
		if (ayuda)
		{
			if (ayuda_id == "instruccion")
			{
				GUI.skin = skin_panel;
				// Font and padding scale with screen width; at 1280 px wide the font is 32 and the
				// padding 25 px.
				GUI.skin.box.fontSize = Screen.width/40;
				GUI.skin.box.padding = new RectOffset((int)(Screen.width*0.02f), 
				                                     (int)(Screen.width*0.02f), 
				                                     (int)(Screen.width*0.02f), 
				                                     (int)(Screen.width*0.02f));
				GUI.skin.button.fontSize = Screen.width/40;		
				
				xsize = (2.5f*Screen.width/3.0f);
				ysize = (Screen.height/2.5f);
				xpos = Screen.width/2 - xsize/2;
				// The box is centred together with the button below it: it moves up by half the
				// button height, Screen.height/10, so both together sit in the middle.
				ypos = Screen.height/2 - (ysize/2 + (Screen.height/10)/2);
				GUI.Box(new Rect(xpos,ypos,xsize,ysize), 
				        	languages_script.GiveMeMessage("inst_step1"));
				xsize = (2.5f*Screen.width/3.0f);
				ysize = (Screen.height/10);
				xpos = Screen.width/2 - xsize/2;
				// Puts the button right under the box, whose height is Screen.height/2.5.
				ypos = Screen.height/2 + (Screen.height/2.5f)/2;
				if (GUI.Button(new Rect(xpos,ypos,xsize,ysize), "OK"))
				{
					ayuda = false;
				}
			}
		}
		else {
			GUI.skin = skin_i;
			xsize = Screen.width*0.06f;
			ysize = xsize;
			xpos = Screen.width*0.015f;
			// A square info button, 6% of the width, near the lower-left corner; pressing it
			// reopens the panel and pauses Update.
			ypos = Screen.height*0.75f;
			if (GUI.Button(new Rect(xpos,ypos,xsize,ysize),""))
			{
				ayuda = true;
				ayuda_id = "instruccion";
			}
		}
	}
}
