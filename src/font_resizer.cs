using UnityEngine;

/// <summary>
/// Two buttons in the bottom band (13% of the height in landscape, of the width in portrait, as
/// info_reader leaves it) that make the page text smaller or larger by 0.25, between 0.5 and 2
/// times its size.
/// </summary>
public class font_resizer : MonoBehaviour {

	public float scale = 1;
	
	void OnGUI(){
		float h = (Screen.width > Screen.height ? Screen.height : Screen.width)*0.13f;
		float y = Screen.height - h;
		
		GUI.skin.button.fontSize = (int)(h*0.5f);
		if(GUI.Button(new Rect(Screen.width - 2*h, y, h, h), "-"))
			scale = Mathf.Clamp(scale - 0.25f, 0.5f, 2);
		if(GUI.Button(new Rect(Screen.width - h, y, h, h), "+"))
			scale = Mathf.Clamp(scale + 0.25f, 0.5f, 2);
	}
}
