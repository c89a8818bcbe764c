using UnityEngine;

/// <summary>
/// Title bar across the top 13% of the screen, the band the other screens leave free.
/// </summary>
public class interface_ios : MonoBehaviour {

	public string titulo;
	
	void OnGUI(){
		GUI.skin.box.fontSize = (int)(Screen.height*0.05f);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height*0.13f), titulo);
	}
}
