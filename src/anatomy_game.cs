using UnityEngine;

/// <summary>
/// Reads what the anatomy screen reports: a tap on the panel or on an organ of the model chooses
/// that organ, which is selected while every other one is reset and made transparent.
/// </summary>
[System.Serializable]
public class anatomy_game : MonoBehaviour {

	public GameObject panel;
	
	// Organs in panel order, the order of panel_anatomy's clicked_option.
	public GameObject utero;
	public GameObject mesometrio;
	public GameObject arteria_uterina_d;
	public GameObject arteria_uterina_i;
	public GameObject vena_uterina_d;
	public GameObject vena_uterina_i;
	public GameObject bolsa_ovarica_d;
	public GameObject bolsa_ovarica_i;
	public GameObject ovario_d;
	public GameObject ovario_i;
	public GameObject ligamento_d;
	public GameObject ligamento_i;
	public GameObject arteria_ovarica_d;
	public GameObject arteria_ovarica_i;
	public GameObject vena_ovarica_d;
	public GameObject vena_ovarica_i;
	
	private panel_anatomy panel_sc;
	private GameObject[] organs;
	
	void Start () {
		panel_sc = panel.GetComponent<panel_anatomy>();
		organs = new GameObject[] {utero, mesometrio, arteria_uterina_d, arteria_uterina_i,
			vena_uterina_d, vena_uterina_i, bolsa_ovarica_d, bolsa_ovarica_i, ovario_d, ovario_i,
			ligamento_d, ligamento_i, arteria_ovarica_d, arteria_ovarica_i, vena_ovarica_d,
			vena_ovarica_i};
	}
	
	void Update () {
		int chosen = -1;
		
		if(panel_sc.clicked){
			panel_sc.clicked = false;
			chosen = panel_sc.clicked_option;
		}
		for(int i = 0; i < organs.Length; i++){
			anatomy_object_interaction organ_sc = organs[i].GetComponent<anatomy_object_interaction>();
			if(organ_sc.touched){
				organ_sc.touched = false;
				chosen = i;
			}
		}
		if(chosen < 0)
			return;
		
		for(int i = 0; i < organs.Length; i++){
			anatomy_object_actions actions = organs[i].GetComponent<anatomy_object_actions>();
			if(i == chosen)
				actions.Select();
			else {
				actions.Reset();
				actions.Transparent();
			}
		}
	}
}
