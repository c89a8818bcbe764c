using UnityEngine;

/// <summary>
/// Simpler version of step 2: the camera moves in first, then the forceps follow the pointer with
/// no click needed and no end state.
/// </summary>
public class cirugia_abierta_step3_game : MonoBehaviour {
	public GameObject forceps;
	public Camera main_camera;
	public GUISkin skin_panel;
	public GUISkin skin_panel_mal;
	public GUISkin skin_i;
	private string idioma;
	private string plataforma;
	private languages languages_script;
	private interface_ios script_interface_ios;
	private int state; // -1: Finalizado, 0: acerca forceps-camara a campo, 1: Movimiento forceps
	private bool ayuda;
	private string ayuda_id;
	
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
		// Por defecto imagenes de ayuda
		ayuda = true;
		ayuda_id = "instruccion";
	}
	
	// Update is called once per frame
	void Update () {
		// Si las ayudace estan quitadas no hacer nada
		if (!ayuda)
		{
			if (state == 0)
			{
				main_camera.transform.position = 
					new Vector3(main_camera.transform.position.x, 
					            main_camera.transform.position.y, 
					            main_camera.transform.position.z + (Time.deltaTime * 2));
				
				// Same 2 units per second approach and 1.241 stop as step 2.
				if (main_camera.transform.position.z >= 1.241f)
				{
					main_camera.transform.position = 
						new Vector3(main_camera.transform.position.x, 
						            main_camera.transform.position.y, 
						            1.241f);
					state = 1;
				}
			}
			if (state == 1)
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
				GUI.skin.box.fontSize = Screen.width/40;
				GUI.skin.box.padding = new RectOffset((int)(Screen.width*0.02f), 
				                                     (int)(Screen.width*0.02f), 
				                                     (int)(Screen.width*0.02f), 
				                                     (int)(Screen.width*0.02f));
				GUI.skin.button.fontSize = Screen.width/40;		
				
				xsize = (2.5f*Screen.width/3.0f);
				ysize = (Screen.height/2.5f);
				xpos = Screen.width/2 - xsize/2;
				ypos = Screen.height/2 - (ysize/2 + (Screen.height/10)/2);
				GUI.Box(new Rect(xpos,ypos,xsize,ysize), 
				        	languages_script.GiveMeMessage("inst_step1"));
				xsize = (2.5f*Screen.width/3.0f);
				ysize = (Screen.height/10);
				xpos = Screen.width/2 - xsize/2;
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
			ypos = Screen.height*0.75f;
			if (GUI.Button(new Rect(xpos,ypos,xsize,ysize),""))
			{
				ayuda = true;
				ayuda_id = "instruccion";
			}
		}
	}
}
