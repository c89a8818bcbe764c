/*
 * Runs a staged open-surgery incision exercise as a float-valued state machine in Update. Scripted
 * moves bring the camera and scalpel in, then the player aims a pointer on the abdominal wall and
 * double-presses to pick the nearest of 27 cut markers. Horizontal drags then scrub three cut
 * animations in turn: skin, subcutaneous, then linea alba. Only markers 11 to 13 go past the skin
 * cut; any other marker opens an error panel in OnGUI, whose OK returns to aiming. Drags count
 * only while the scalpel component reports a press on its collider, and Update stops while a panel
 * is open or once finished.
 */
using UnityEngine;
 
public class cirugia_abierta_step1_game : MonoBehaviour {

	public GameObject pointer_ball;
	public GameObject surgery_room;
	public GameObject scalpel;
	/// <summary>
	/// Its touching flag gates every drag stage (2, 5 and 8).
	/// </summary>
	private cirugia_abierta_step1_scalpel scalpel_sc;
	
	public GameObject scalpel_model;
	public GameObject electric_scalpel_model;
	public GameObject scissors_model;
	public GameObject scissors_real_model;
	
	public ParticleSystem smoke;
	
	public GameObject subcutaneous;
	public GameObject linea_alba;
	public Camera main_camera;
	
	//Estilos stings
	public GUISkin skin_panel;
	public GUISkin skin_panel_mal;
	public GUISkin skin_i;
	public GUISkin skin_boton;
	
	/// <summary>
	/// Filled in Start with 27 marker objects each; index t pairs with animation "corte"+(t+1). The
	/// start marker is where the scalpel waits before a cut, and the end marker is the other end of
	/// the line it follows while cutting.
	/// </summary>
	private UnityScript.Lang.Array ci_proy_start = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array ci_proy_end = new UnityScript.Lang.Array();
	
	//Idioma
	private string idioma;
	private string plataforma;
	private languages languages_script;
	private interface_ios script_interface_ios;
	
	//String
	private float scroll_panel_x;
	private float scroll_panel_y;
	private float scroll_panel_w;
	private float scroll_panel_h;
	private float d_button;
	private float w_button;
	
	//Juego
	private float t_click = 0;
	/// <summary>
	/// Edge detector for the mouse button: true means the current press was already handled. The
	/// release block at the end of Update clears it.
	/// </summary>
	private bool clicked = false;
	/// <summary>
	/// -1 camera dolly, -2 scalpel rise, 0 aiming, 1 approach, 2 skin cut, 3 check, 3.1/3.2 swap to
	/// the electric scalpel, 4/5 subcutaneous cut, 6 to 6.2 swap to scissors, 7/7.1 scissors setup,
	/// 8 linea alba cut, 9 done.
	/// </summary>
	private float state = -1;
	/// <summary>
	/// Mouse x of the previous drag frame, used for the per-frame horizontal delta.
	/// </summary>
	private int prev_x;
	/// <summary>
	/// 0-based marker index from 0 to 26, chosen by nearest distance.
	/// </summary>
	private int active_anim;
	/// <summary>
	/// Equals active_anim - 11, so 0 to 2, selecting corte1 to corte3 on the subcutaneous and linea
	/// alba objects.
	/// </summary>
	private int active_anim_subcutaneous;
	private bool scalpel_ready = false;
	/// <summary>
	/// Reset to 0 on entering states 3, 6 and 9, and gives a 0.5 s pause before states 3 and 6 act.
	/// </summary>
	private float t_to_finish;
	
	/// <summary>
	/// While true, Update returns at once and OnGUI shows the panel named by ayuda_id.
	/// </summary>
	private bool ayuda = true;
	private string ayuda_id = "instruccion";
	/// <summary>
	/// Keeps the pointer mesh hidden until the first ray hit on the wall after aiming starts or
	/// resets.
	/// </summary>
	private bool first_click = true;
	
	/// <summary>
	/// Height the scalpel returns to after each tool-swap dip.
	/// </summary>
	private float scalpel_prev_y;
	private bool finished = false;
	
	/// <summary>
	/// Transform.position returns a Vector3 struct copy, so one axis is changed on the copy and the
	/// whole vector is written back.
	/// </summary>
	private static void SetX(Transform tr, float x) {
		Vector3 pos = tr.position;
		pos.x = x;
		tr.position = pos;
	}
	
	private static void SetY(Transform tr, float y) {
		Vector3 pos = tr.position;
		pos.y = y;
		tr.position = pos;
	}
	
	private static void SetZ(Transform tr, float z) {
		Vector3 pos = tr.position;
		pos.z = z;
		tr.position = pos;
	}
	
	void Start() {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		script_interface_ios = GameObject.Find("interface_ios").GetComponent("interface_ios") as interface_ios;
		plataforma = PlayerPrefs.GetString("Plataforma");
		// The iOS interface component is found and kept in both cases, because OnGUI still writes
		// its title.
		if(plataforma == "Android")
			script_interface_ios.enabled = false;
		
		languages_script = GetComponent<languages>();
		
		//Puntos prefijados parra movimiento del cursor
		for(int i = 1; i <=27; i++){
			GameObject o1 = GameObject.Find("/Escena_01/cut_indicators_proy/ci"+i+"_1/");
			ci_proy_start.Add(o1);
			GameObject o2 = GameObject.Find("/Escena_01/cut_indicators_proy/ci"+i+"_2/");
			ci_proy_end.Add(o2);
		}
		//Inicializando animaciones
		state = -1;
		// Disabled with speed 0, each cut animation never plays by time; its progress comes only
		// from normalizedTime, set by the drag code.
		for(int i = 1; i <= 27; i++){
			surgery_room.animation["corte"+i].enabled = false;
			surgery_room.animation["corte"+i].weight = 1.0f;
			surgery_room.animation["corte"+i].speed = 0;
			surgery_room.animation["corte"+i].normalizedTime = 0;
		}
		
		//Inicializando estados
		scalpel_ready = false;
		first_click = true;
		
		//Componentes
		scalpel_sc = scalpel.GetComponent<cirugia_abierta_step1_scalpel>();
		
		//Inicializando animaciones
		subcutaneous.animation["corte1"].enabled = false;
		subcutaneous.animation["corte1"].weight = 1.0f;
		subcutaneous.animation["corte1"].speed = 0;
		subcutaneous.animation["corte1"].normalizedTime = 0;
		
		subcutaneous.animation["corte2"].enabled = false;
		subcutaneous.animation["corte2"].weight = 1.0f;
		subcutaneous.animation["corte2"].speed = 0;
		subcutaneous.animation["corte2"].normalizedTime = 0;
		
		subcutaneous.animation["corte3"].enabled = false;
		subcutaneous.animation["corte3"].weight = 1.0f;
		subcutaneous.animation["corte3"].speed = 0;
		subcutaneous.animation["corte3"].normalizedTime = 0;
		
		linea_alba.animation["corte1"].enabled = false;
		linea_alba.animation["corte1"].weight = 1.0f;
		linea_alba.animation["corte1"].speed = 0;
		linea_alba.animation["corte1"].normalizedTime = 0;
		
		linea_alba.animation["corte2"].enabled = false;
		linea_alba.animation["corte2"].weight = 1.0f;
		linea_alba.animation["corte2"].speed = 0;
		linea_alba.animation["corte2"].normalizedTime = 0;
		
		linea_alba.animation["corte3"].enabled = false;
		linea_alba.animation["corte3"].weight = 1.0f;
		linea_alba.animation["corte3"].speed = 0;
		linea_alba.animation["corte3"].normalizedTime = 0;
		
		ayuda = true;
		ayuda_id = "instruccion";
		// Smoke stays off until a drag during the subcutaneous cut.
		smoke.enableEmission = false;
		
		finished = false;
	}
 
	void Update(){
		// OnGUI keeps running while this pauses all motion and input handling.
		if(ayuda || finished)
			return;
		
		
		if(state == -1){
			// Dollies forward at 2 units/s and clamps at -1.377 so overshoot from a long frame is
			// removed.
			SetZ(main_camera.transform, main_camera.transform.position.z + Time.deltaTime*2);
			if(main_camera.transform.position.z >= -1.377f){
				SetZ(main_camera.transform, -1.377f);
				state = -2;
			}
		}
		if(state == -2){
			SetY(scalpel.transform, scalpel.transform.position.y + Time.deltaTime*7);
			if(scalpel.transform.position.y >= -0.649f){
				SetY(scalpel.transform, -0.649f);
				state = 0;
				pointer_ball.active = true;
				// Marks the current press as handled, so a button already held on entry to aiming
				// does not count as a new press.
				clicked = true;
			}
		}
		//Moviendo bola
		if(state == 0){
			t_click += Time.deltaTime;
			if (Input.GetMouseButton(0)){
				Vector3 touchPos = Input.mousePosition;
				Ray ray = main_camera.ScreenPointToRay (touchPos);
		        RaycastHit hit;
		        Physics.Raycast(ray, out hit);
		        
		        // Only hits on the object named Pared_abdominal move the pointer; a miss leaves it
		        // where it was.
		        if(hit.collider != null && hit.collider.name == "Pared_abdominal"){
					Vector3 point = hit.point;
					SetX(pointer_ball.transform, point.x);
					SetY(pointer_ball.transform, point.y);
			        // Maps pointer x from [-1.107, 0.704] to the scalpel range [-0.945, 0.666],
			        // and y from [-1.68, 0.712] to [-1.781, 0.43]. Example: pointer x -0.2015
			        // gives t_x 0.5, so scalpel x is -0.1395.
			        float t_x = (pointer_ball.transform.position.x + 1.107f)/1.811f;
			        float t_y = (pointer_ball.transform.position.y + 1.68f)/2.392f;
					SetX(scalpel.transform, 1.611f*t_x - 0.945f);
			        SetY(scalpel.transform, 2.211f*t_y - 1.781f);
					
					if(first_click == true){
						first_click = false;
						MeshRenderer meshRenderer = pointer_ball.GetComponent<MeshRenderer>();
				     	meshRenderer.enabled = true;
					}
		        }
		        
		        // On a new press, a short gap since the previous press commits. The nearest start
		        // marker wins, with ties keeping the lower index. The scalpel's sphere collider is
		        // enabled so its mouse-down and mouse-up events can fire.
		        if(!clicked){
		        	clicked = true;
		        	if(t_click < 0.3f){
						state = 1;
						float dist = Mathf.Infinity;
						active_anim = -1;
						for(int t = 0; t < 27; t++){
							GameObject start_marker = (GameObject)ci_proy_start[t];
							float start_dist = Vector3.Distance(pointer_ball.transform.position, start_marker.transform.position);
							if(start_dist < dist){
								dist = start_dist;
								active_anim = t;
							}
						}
						MeshRenderer meshRenderer2 = pointer_ball.GetComponent<MeshRenderer>();
				     	meshRenderer2.enabled = false;
				     	SphereCollider scalpel_col = scalpel.GetComponent<SphereCollider>();
				     	scalpel_col.enabled = true;
					}
					t_click = 0;
				}
	        }
		}
		
		//Corte cutáneo
		if(state == 1){
			// Moves at 4 units/s to the start marker and enables the cut animation once on
			// arrival. The switch to state 2 waits for a release, in the block at the end of
			// Update.
			GameObject target = (GameObject)ci_proy_start[active_anim];
			scalpel.transform.position = Vector3.MoveTowards (scalpel.transform.position, target.transform.position, Time.deltaTime*4);
	        if(Vector3.Distance(scalpel.transform.position, target.transform.position) < 0.001f){
	        	if(!scalpel_ready){
	        		surgery_room.animation["corte" + (active_anim + 1)].enabled = true;
	        	}
	        	scalpel_ready = true;
	        }
		}
		if(state == 2){
			if(scalpel_sc.touching && Input.GetMouseButton(0)){
				if(!clicked){
					clicked = true;
					prev_x = (int)Input.mousePosition.x;
				}else{
					// Fraction of screen width moved right since the last frame, scaled by 8, so a
					// drag across one eighth of the screen completes a cut. On a 1000 px screen,
					// 25 px gives p 0.025 and adds 0.2. Leftward moves are ignored, so a cut never
					// rewinds.
					float p = (Input.mousePosition.x - prev_x)/Screen.width;
					if(p > 0){
			        	surgery_room.animation["corte" + (active_anim + 1)].normalizedTime = surgery_room.animation["corte" + (active_anim + 1)].normalizedTime + p*8;
			        	if(surgery_room.animation["corte" + (active_anim + 1)].normalizedTime >= 1)
			        		surgery_room.animation["corte" + (active_anim + 1)].normalizedTime = 1;
			        
			    		Vector3 a = ((GameObject)ci_proy_start[active_anim]).transform.position;
						Vector3 b = ((GameObject)ci_proy_end[active_anim]).transform.position;
						// Places the scalpel on the straight line from start to end at the
						// animation's progress.
						SetX(scalpel.transform, (b.x - a.x)*surgery_room.animation["corte" + (active_anim + 1)].normalizedTime + a.x);
						SetY(scalpel.transform, (b.y - a.y)*surgery_room.animation["corte" + (active_anim + 1)].normalizedTime + a.y);
					}
					prev_x = (int)Input.mousePosition.x;
				}
			}
		}
		if(state == 3){
			t_to_finish += Time.deltaTime;
			if(t_to_finish > 0.5f){
				//Corte subcutáneo
				if(active_anim < 11 || active_anim > 13){//Si no es el centro
					ayuda_id = "corte_incorrecto";
					ayuda = true;
				}else{
					active_anim_subcutaneous = active_anim - 11;
					state = 3.1f;
					scalpel_prev_y = scalpel.transform.position.y;
				}
			}
		}
		if(state == 3.1f){
			// Drops at 10 units/s to -7.48, swaps the visible tool model there, and then rises at
			// 7 units/s back to the saved height.
			SetY(scalpel.transform, scalpel.transform.position.y - Time.deltaTime*10);
	        if(scalpel.transform.position.y <= -7.48f){
	        	SetY(scalpel.transform, -7.48f);
	        	scalpel_model.active = false;
	    		electric_scalpel_model.active = true;
	        	state = 3.2f;
	        }
		}
		if(state == 3.2f){
			SetY(scalpel.transform, scalpel.transform.position.y + Time.deltaTime*7);
	        if(scalpel.transform.position.y >= scalpel_prev_y){
	        	SetY(scalpel.transform, scalpel_prev_y);
	        	state = 4;
	        	scalpel_ready = false;
	        }
		}
		// Same approach as state 1, but it enables the subcutaneous animation and moves straight
		// to state 5. It clears clicked so a held button starts a fresh drag.
		if(state == 4){
			GameObject target = (GameObject)ci_proy_start[active_anim];
			scalpel.transform.position = Vector3.MoveTowards (scalpel.transform.position, target.transform.position, Time.deltaTime*4);
	        if(Vector3.Distance(scalpel.transform.position, target.transform.position) < 0.001f){
	        	if(!scalpel_ready){
	        		subcutaneous.animation["corte" + (active_anim_subcutaneous + 1)].enabled = true;
	        	}
	        	scalpel_ready = true;
	        	state = 5;
	        	clicked = false;
	        }
		}
		if(state == 5){
			if(scalpel_sc.touching && Input.GetMouseButton(0)){
				// Smoke emits only while dragging on the scalpel; the release block turns it off.
				smoke.enableEmission = true;
				if(!clicked){
					clicked = true;
					prev_x = (int)Input.mousePosition.x;
				}else{
					float p = (Input.mousePosition.x - prev_x)/Screen.width;
					
					if(p > 0){
			        	subcutaneous.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime =  subcutaneous.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime + p*8;
			        	if( subcutaneous.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime >= 1)
			        		subcutaneous.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime = 1;
			        
			    		Vector3 a = ((GameObject)ci_proy_start[active_anim]).transform.position;
						Vector3 b = ((GameObject)ci_proy_end[active_anim]).transform.position;
						SetX(scalpel.transform, (b.x - a.x)*subcutaneous.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime + a.x);
						SetY(scalpel.transform, (b.y - a.y)*subcutaneous.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime + a.y);
					}
					prev_x = (int)Input.mousePosition.x;
				}
			}
		}
		if(state == 6){
			t_to_finish += Time.deltaTime;
			if(t_to_finish > 0.5f){
				state = 6.1f;
				//HUMO
				smoke.transform.parent = null;
			}
		}
		if(state == 6.1f){
			SetY(scalpel.transform, scalpel.transform.position.y - Time.deltaTime*10);
	        if(scalpel.transform.position.y <= -7.48f){
	        	SetY(scalpel.transform, -7.48f);
	        	electric_scalpel_model.active = false;
	    		scissors_model.active = true;
	        	state = 6.2f;
	        }
		}
		if(state == 6.2f){
			SetY(scalpel.transform, scalpel.transform.position.y + Time.deltaTime*7);
	        if(scalpel.transform.position.y >= scalpel_prev_y){
	        	SetY(scalpel.transform, scalpel_prev_y);
	        	state = 7;
	        	scalpel_ready = false;
	        }
		}
		if(state == 7){
			// Slides the scissors at 1 unit/s in local space to a fixed offset, then switches to
			// rotating them.
			scissors_real_model.transform.localPosition = Vector3.MoveTowards(scissors_real_model.transform.localPosition, new Vector3(0,-0.1f,-0.4f), Time.deltaTime);
			if(Vector3.Distance(scissors_real_model.transform.localPosition, new Vector3(0,-0.1f,-0.4f)) < 0.001f)
				state = 7.1f;
		}
		if(state == 7.1f){
			Quaternion rot = scissors_model.transform.localRotation;
			// Lowers the quaternion's x component by elapsed time until -0.3, then clamps it,
			// enables the linea alba cut and allows dragging.
			rot.x -= Time.deltaTime;
			scissors_model.transform.localRotation = rot;
			if(scissors_model.transform.localRotation.x <= -0.3f){
				rot = scissors_model.transform.localRotation;
				rot.x = -0.3f;
				scissors_model.transform.localRotation = rot;
				state = 8;
				linea_alba.animation["corte" + (active_anim_subcutaneous + 1)].enabled = true;
				scalpel_ready = true;
				clicked = false;
			}
		}
		if(state == 8){
			if(scalpel_sc.touching && Input.GetMouseButton(0)){
				if(!clicked){
					clicked = true;
					prev_x = (int)Input.mousePosition.x;
				}else{
					//Inverso
					float p = -(Input.mousePosition.x - prev_x)/Screen.width;
					
					if(p > 0){
			        	linea_alba.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime =  linea_alba.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime + p*8;
			        	if( linea_alba.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime >= 1)
			        		linea_alba.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime = 1;
			        
			    		Vector3 a = ((GameObject)ci_proy_start[active_anim]).transform.position;
						Vector3 b = ((GameObject)ci_proy_end[active_anim]).transform.position;
						//Inverso
						SetX(scalpel.transform, (a.x - b.x)*linea_alba.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime + b.x);
						SetY(scalpel.transform, (a.y - b.y)*linea_alba.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime + b.y);
						
					}
					prev_x = (int)Input.mousePosition.x;
				}
			}
		}
		if(state == 9)
			finished = true;
		// The order of these checks matters. State 1 becomes 2 only after arrival and a release,
		// so the committing press is not taken as a drag. Each cut is accepted at release once its
		// progress is past 0.4, not only at 1.
		if (!Input.GetMouseButton(0)) {
           clicked = false;
           if(state == 1 && scalpel_ready)
           	state = 2;
           if(state == 2 && surgery_room.animation["corte" + (active_anim + 1)].normalizedTime > 0.4f){
           	state = 3;
           	t_to_finish = 0;
           }
           if(state == 5 && subcutaneous.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime > 0.4f){
           	state = 6;
           	t_to_finish = 0;
           }
           if(state == 8 && linea_alba.animation["corte" + (active_anim_subcutaneous + 1)].normalizedTime > 0.4f){
           	state = 9;
           	t_to_finish = 0;
           }
           		
           smoke.enableEmission = false;
        }
	}
 
	void OnGUI(){
		script_interface_ios.titulo = languages_script.GiveMeMessage("cirugia_abierta");
		float w;
		float h;
		float posx;
		float posy;
		
		//*******************Estilos**********************
		
		if(ayuda){
			if(ayuda_id == "instruccion"){
				//PANEL AYUDA
				GUI.skin = skin_panel;
				// Text size and padding scale with screen width; for example, 1600 px wide gives
				// font size 40 and 32 px padding.
				GUI.skin.box.fontSize = Screen.width/40;
				GUI.skin.box.padding = new RectOffset((int)(Screen.width*0.02f), (int)(Screen.width*0.02f), (int)(Screen.width*0.02f), (int)(Screen.width*0.02f));
				GUI.skin.button.fontSize = Screen.width/40;
				
				// The box is five sixths of the width and two fifths of the height, centered and
				// raised by half a button height. The square OK button sits below center.
				w = 2.5f*Screen.width/3f;
				h = Screen.height/2.5f;
				posx = Screen.width/2f - w/2f;
				posy = Screen.height/2f - (h/2f + (Screen.height/10f)/2f);  
				GUI.Box (new Rect(posx, posy, w, h),
					languages_script.GiveMeMessage("inst_step1"));
					
				w = Screen.height/10f+2*Screen.height*0.01f;
				h = Screen.height/10f;
				posx = Screen.width/2f-(w-2*Screen.height*0.01f)/2f;
				posy = Screen.height/2f + (h + 2*Screen.height*0.01f);
				
				if (GUI.Button (new Rect (posx, posy, w, h), "OK")) {
					ayuda = false;
				}
			}
			
			if(ayuda_id == "corte_incorrecto"){
				//PANEL AYUDA
				GUI.skin = skin_panel_mal;
				GUI.skin.box.fontSize = Screen.width/40;
				GUI.skin.box.padding = new RectOffset((int)(Screen.width*0.02f), (int)(Screen.width*0.02f), (int)(Screen.width*0.02f), (int)(Screen.width*0.02f));
				GUI.skin.button.fontSize = Screen.width/40;
				w = 3f*Screen.width/4f;
				h = Screen.height/5f;
				posx = Screen.width/2f - w/2f;
				posy = Screen.height/2f - (h/2f + (Screen.height/10f)/2f);
				GUI.Box (new Rect(posx, posy, w, h),
					languages_script.GiveMeMessage("corte_incorrecto"));
					
				w = Screen.height/10f+2*Screen.height*0.01f;
				h = Screen.height/10f;
				
				posx = Screen.width/2f-(w-2*Screen.height*0.01f)/2f;
				posy = Screen.height/2f + (h + 2*Screen.height*0.01f);
				// Resets to aiming: it rewinds the skin animation and sets clicked so the press on
				// OK is not taken as a new press. first_click makes the next wall hit show the
				// pointer again.
				if (GUI.Button (new Rect (posx, posy, w, h), "OK")) {
					ayuda = false;
					t_click = 0;
					state = 0;
					surgery_room.animation["corte" + (active_anim + 1)].normalizedTime = 0;
					clicked = true;
					first_click = true;
					SetZ(scalpel.transform, 4.829f);
					scalpel_ready = false;
				}
			}
		}else{
			//Boton ?
			GUI.skin = skin_i;
			h = Screen.width*0.06f;
			w = h;
			posx = Screen.width*0.015f;
			posy = Screen.height*0.75f;
			// The help button reopens the instructions, which also pauses Update.
			if (GUI.Button (new Rect (posx, posy, w, h),"")) {
				ayuda = true;
				ayuda_id = "instruccion";
			}
			//Botón siguiente
			if(finished){
				GUI.skin = skin_boton;
				GUI.skin.button.fontSize = Screen.width/50;
				w = Screen.width*0.14f;
				h = Screen.width*0.045f;
				posx = Screen.width - w - Screen.width*0.015f;
				posy = Screen.height*0.78f;
				if (GUI.Button (new Rect (posx,posy,w,h), languages_script.GiveMeMessage("siguiente"))) {
						// Loads the next step's scene.
						Application.LoadLevel("cirugia_abierta_step2");
				}
			}
		}
	}	
}
