using UnityEngine;

/// <summary>
/// Runs once at launch: it writes all preferences again, so each start resets help, sound and the
/// ad flag to their defaults, then loads the main scene.
/// </summary>
public class configuration_game : MonoBehaviour {
	// Aqui se definen las configuaciones necesarias para que la aplicacion pueda funcionar
	// en la version de produccion
	
	// Use this for initialization
	void Start () {
		// Declaracion
		string idioma = null;
		string plataforma = null;
		string plataformaReal = null;
		// Poner los idiomas compatibles
		idioma = "English";
		// Only Spanish is detected; any other system language falls back to English.
		if (Application.systemLanguage == SystemLanguage.Spanish)
			idioma = "Spanish";
		// Plataforma IOS o Android
		plataforma = "IOs";
		
		// Fixed value, so the Android store link is always the one chosen below and the other
		// branches never run.
		plataformaReal = "Android";
		
		// --------------------------------------------------------Preferencias usuario
		PlayerPrefs.SetString("Idioma", idioma);
		// Por defecto on para las ayudas
		PlayerPrefs.SetString("Ayuda", "On");
		// Por defecto sonido activo
		PlayerPrefs.SetString("Sonido", "On");
		// Definir plataforma
		PlayerPrefs.SetString("Plataforma", plataforma);
		PlayerPrefs.SetString("PlataformaReal", plataformaReal);
		// Por defecto no mostrado anuncio
		PlayerPrefs.SetInt("MostradoAnuncio", 0);
		// Por defecto versión consulta
		PlayerPrefs.SetString("FreeVersion", "Off");
		// --------------------------------------------------------Preferencias usuario
		
		if (plataformaReal == "Android")
			PlayerPrefs.SetString("DeveloperStore", "market://search?q=pub:Example Surgical Studio");
		else if (plataformaReal == "IOs")
			PlayerPrefs.SetString("DeveloperStore", "itms-apps://itunes.apple.com/artist/id000000000");
		else
			PlayerPrefs.SetString("DeveloperStore", "https://itunes.apple.com/artist/id000000000");
			
		
		// Despues de poner en sitio preferencias entra en la escena principal
		Application.LoadLevel("scene_principal");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
