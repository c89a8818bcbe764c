using UnityEngine;

/// <summary>
/// Reads what the instruments panel reports: a tap on a button shows that instrument and hides
/// all the others.
/// </summary>
[System.Serializable]
public class instruments_game : MonoBehaviour {

	public GameObject panel;
	
	// Instruments in panel order, the order of panel_instruments' clicked_option.
	public GameObject bisturi;
	public GameObject cangrejo;
	public GameObject clamp;
	public GameObject clipadora;
	public GameObject lapiz_coagulacion;
	public GameObject pinza_atraumatica;
	public GameObject pinza_hemostatica_curva;
	public GameObject pinza_hemostatica_plana;
	public GameObject pinzas_sin_dientes;
	public GameObject portagujas;
	public GameObject separador;
	public GameObject tijeras;
	
	private panel_instruments panel_sc;
	private GameObject[] instruments;
	
	void Start () {
		panel_sc = panel.GetComponent<panel_instruments>();
		instruments = new GameObject[] {bisturi, cangrejo, clamp, clipadora, lapiz_coagulacion,
			pinza_atraumatica, pinza_hemostatica_curva, pinza_hemostatica_plana, pinzas_sin_dientes,
			portagujas, separador, tijeras};
	}
	
	void Update () {
		if(!panel_sc.clicked)
			return;
		panel_sc.clicked = false;
		
		for(int i = 0; i < instruments.Length; i++){
			instruments_object_interaction instrument_sc = instruments[i].GetComponent<instruments_object_interaction>();
			if(i == panel_sc.clicked_option)
				instrument_sc.Show();
			else
				instrument_sc.Hide();
		}
	}
}
