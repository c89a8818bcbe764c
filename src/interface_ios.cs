using UnityEngine;

/// <summary>
/// Title bar across the top band the other screens leave free: 13% of the height in landscape,
/// 13% of the width in portrait, as info_reader lays its page out.
/// </summary>
public class interface_ios : MonoBehaviour {

	public string titulo;
	
	void OnGUI(){
		float side = Screen.width > Screen.height ? Screen.height : Screen.width;
		GUI.skin.box.fontSize = (int)(side*0.05f);
		GUI.Box(new Rect(0, 0, Screen.width, side*0.13f), titulo);
	}
}
