using UnityEngine;

/// <summary>
/// Texts of the surgery steps, in Spanish when the "Idioma" preference that configuration_game
/// writes is "Spanish", else in English.
/// </summary>
public class languages : MonoBehaviour {

	public string GiveMeMessage(string id){
		bool spanish = PlayerPrefs.GetString("Idioma") == "Spanish";
		
		if(id == "cirugia_abierta")
			return spanish ? "Cirugía abierta" : "Open surgery";
		if(id == "inst_step1")
			return spanish
				? "Toca dos veces la pared abdominal para elegir dónde cortar. Arrastra el bisturí hacia la derecha para cortar la piel. Después corta igual el tejido subcutáneo con el bisturí eléctrico y, por último, corta la línea alba con las tijeras arrastrando hacia la izquierda."
				: "Double-tap the abdominal wall to choose where to cut. Drag the scalpel to the right to cut the skin. Then cut the subcutaneous tissue the same way with the electric scalpel and, last, cut the linea alba with the scissors dragging to the left.";
		if(id == "corte_incorrecto")
			return spanish ? "El corte no está en la línea media. Inténtalo de nuevo." : "The cut is not on the midline. Try again.";
		if(id == "siguiente")
			return spanish ? "Siguiente" : "Next";
		return id;
	}
}
