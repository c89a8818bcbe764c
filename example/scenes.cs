// The scenes the host builds in code, with only the objects and fields that the scripts use.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class scenes {

	public static readonly Dictionary<string, Action<string>> builders = new Dictionary<string, Action<string>> {
		{ "cirugia_abierta_step1", r => step1() },
		{ "cirugia_abierta_step2", r => step2() },
		{ "cirugia_abierta_step3", r => step3() },
		{ "anatomy", r => anatomy() },
		{ "instruments", r => instruments() },
		{ "info", info },
	};

	static GameObject make(string name, GameObject parent, float x, float y, float z){
		var o = new GameObject(name);
		if(parent != null)
			o.transform.parent = parent.transform;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static BoxCollider box(GameObject o, float x, float y, float z){
		var b = o.AddComponent<BoxCollider>();
		b.size = new Vector3(x, y, z);
		return b;
	}

	static GameObject animated(string name, GameObject parent){
		GameObject o = make(name, parent, 0, 0, 0);
		o.AddComponent<Animation>();
		return o;
	}

	static Camera camera(float x, float y, float z) => make("Main Camera", null, x, y, z).AddComponent<Camera>();

	static GameObject game<T>() where T : MonoBehaviour, new(){
		GameObject o = make("game", null, 0, 0, 0);
		o.AddComponent<T>();
		o.AddComponent<languages>();
		make("interface_ios", null, 0, 0, 0).AddComponent<interface_ios>();
		return o;
	}

	static void step1(){
		Camera cam = camera(-0.2f, -0.48f, -3);
		var g = game<cirugia_abierta_step1_game>().GetComponent<cirugia_abierta_step1_game>();
		g.main_camera = cam;
		GameObject scene = make("Escena_01", null, 0, 0, 0);
		box(make("Pared_abdominal", scene, -0.2f, -0.48f, 5), 1.9f, 2.5f, 0.02f);
		GameObject indicators = make("cut_indicators_proy", scene, 0, 0, 0);
		for(int i = 1; i <= 27; i++){
			float y = 0.6f - (i - 1)*0.083f;
			make("ci" + i + "_1", indicators, -0.9f, y, 4.829f);
			make("ci" + i + "_2", indicators, 0.5f, y, 4.829f);
		}
		g.pointer_ball = make("pointer_ball", null, -0.2f, -0.48f, 4.9f);
		g.pointer_ball.AddComponent<MeshRenderer>().enabled = false;
		g.pointer_ball.active = false;
		g.scalpel = make("scalpel", null, -0.2f, -3, 4.829f);
		g.scalpel.AddComponent<cirugia_abierta_step1_scalpel>();
		var tip = g.scalpel.AddComponent<SphereCollider>();
		tip.radius = 0.1f;
		tip.enabled = false;
		g.scalpel_model = make("scalpel_model", g.scalpel, -0.2f, -3, 4.829f);
		g.electric_scalpel_model = make("electric_scalpel_model", g.scalpel, -0.2f, -3, 4.829f);
		g.electric_scalpel_model.active = false;
		g.scissors_model = make("scissors_model", g.scalpel, -0.2f, -3, 4.829f);
		g.scissors_model.active = false;
		g.scissors_real_model = make("scissors_real_model", g.scissors_model, -0.2f, -3, 4.829f);
		g.smoke = make("smoke", g.scalpel, -0.2f, -3, 4.829f).AddComponent<ParticleSystem>();
		g.surgery_room = animated("surgery_room", null);
		g.subcutaneous = animated("subcutaneous", null);
		g.linea_alba = animated("linea_alba", null);
		GameObject cloth = make("cloth", null, -3.5f, -0.5f, 5);
		box(cloth, 1, 1, 1);
		cloth.AddComponent<cirugia_abierta_step1_cloth>().body = make("body", null, -0.2f, -0.48f, 5.5f);
	}

	static void step2(){
		Camera cam = camera(-0.335f, -1.092f, -1);
		var g = game<cirugia_abierta_step2_game>().GetComponent<cirugia_abierta_step2_game>();
		g.main_camera = cam;
		box(make("field", null, -0.335f, -1.092f, 6.5f), 10, 10, 0.02f);
		g.forceps = make("forceps", null, -1.5f, -3, 5.893f);
		box(make("tirador", g.forceps, -1.5f, -3, 5.893f), 0.2f, 0.2f, 0.2f);
		g.scene = make("scene", null, -0.335f, -1.092f, 5.893f);
		g.scene.AddComponent<cirugia_abierta_step2_scene>();
		box(g.scene, 0.4f, 0.4f, 0.4f).isTrigger = true;
		g.collision_zone = make("collision_zone", null, -0.335f, -1.092f, 5.893f);
		g.forceps_or1 = make("forceps_or1", null, -0.335f, -1.092f, 5.893f);
		g.forceps_or1.active = false;
		g.forceps_or2 = make("forceps_or2", null, -0.335f, -1.092f, 5.893f);
		g.forceps_or2.active = false;
		g.opener = animated("opener", null);
		g.opener_layer1 = animated("opener_layer1", null);
		g.opener_layer2 = animated("opener_layer2", null);
		g.opener_layer3 = animated("opener_layer3", null);
		var opener = g.opener.AddComponent<cirugia_abierta_step2_opener>();
		opener.enabled = false;
		opener.opener = g.opener;
		opener.opener_layer1 = g.opener_layer1;
		opener.opener_layer2 = g.opener_layer2;
		opener.opener_layer3 = g.opener_layer3;
	}

	static void step3(){
		Camera cam = camera(0, -1, -1);
		var g = game<cirugia_abierta_step3_game>().GetComponent<cirugia_abierta_step3_game>();
		g.main_camera = cam;
		box(make("field", null, 0, -1, 6.5f), 10, 10, 0.02f);
		g.forceps = make("forceps", null, 0, -3, 5.893f);
	}

	public static readonly string[] organs = { "utero", "mesometrio", "arteria_uterina_d", "arteria_uterina_i",
		"vena_uterina_d", "vena_uterina_i", "bolsa_ovarica_d", "bolsa_ovarica_i", "ovario_d", "ovario_i",
		"ligamento_d", "ligamento_i", "arteria_ovarica_d", "arteria_ovarica_i", "vena_ovarica_d", "vena_ovarica_i" };

	public static readonly string[] tools = { "bisturi", "cangrejo", "clamp", "clipadora", "lapiz_coagulacion",
		"pinza_atraumatica", "pinza_hemostatica_curva", "pinza_hemostatica_plana", "pinzas_sin_dientes",
		"portagujas", "separador", "tijeras" };

	/// <summary>/main_object/object_y/object_x, which the user interaction script turns.</summary>
	static GameObject model<T>() where T : MonoBehaviour, new(){
		GameObject main = make("main_object", null, 0, 0, 0);
		main.AddComponent<T>();
		return make("object_x", make("object_y", main, 0, 0, 0), 0, 0, 0);
	}

	static void anatomy(){
		camera(0, 0, -10);
		GameObject x = model<anatomy_user_interaction>();
		var g = make("anatomy_game", null, 0, 0, 0).AddComponent<anatomy_game>();
		for(int i = 0; i < organs.Length; i++){
			GameObject o = make(organs[i], x, -1.8f + 1.2f*(i%4), 1.8f - 1.2f*(i/4), 0);
			box(o, 1, 1, 1);
			o.AddComponent<MeshRenderer>().material.color = new Color(0.3f + 0.04f*i, 0.9f - 0.05f*i, 0.2f, 1);
			o.AddComponent<anatomy_object_actions>();
			o.AddComponent<anatomy_object_interaction>();
			typeof(anatomy_game).GetField(organs[i]).SetValue(g, o);
		}
		g.panel = make("panel_anatomy", null, 0, 0, 0);
		g.panel.AddComponent<panel_anatomy>();
	}

	static GameObject instrument(string name, GameObject parent, float x, int layer){
		GameObject o = make(name, parent, x, 0, 0);
		o.layer = layer;
		box(o, 1, 1, 1);
		o.AddComponent<Animation>();
		Type script = Type.GetType("instruments_" + name.Replace("pinzas_", "pinza_") + ", Assembly-CSharp");
		if(script != null)
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(o, null);
		return o;
	}

	static void instruments(){
		camera(0, 0, -10).cullingMask = ~(1 << 9);
		GameObject x = model<instruments_user_interaction>();
		var g = make("instruments_game", null, 0, 0, 0).AddComponent<instruments_game>();
		foreach(string name in tools){
			GameObject o = instrument(name, x, 0, 9);
			o.AddComponent<instruments_object_interaction>();
			typeof(instruments_game).GetField(name).SetValue(g, o);
		}
		var separador = g.separador.GetComponent<instruments_separador>();
		separador.collider_brake = make("collider_brake", g.separador, -0.25f, 0, -0.6f);
		separador.collider_brake.AddComponent<instruments_separador_collider_brake>();
		separador.collider_forceps = make("collider_forceps", g.separador, 0.25f, 0, -0.6f);
		separador.collider_forceps.AddComponent<instruments_separador_collider_forceps>();
		foreach(GameObject c in new[] { separador.collider_brake, separador.collider_forceps }){
			c.layer = 9;
			box(c, 0.2f, 0.2f, 0.2f);
		}
		instrument("mosquito", null, 2.5f, 0);
		g.panel = make("panel_instruments", null, 0, 0, 0);
		g.panel.AddComponent<panel_instruments>();
	}

	/// <summary>The page is Resources/RESOURCE.txt in the current folder.</summary>
	static void info(string resource){
		var reader = make("info", null, 0, 0, 0).AddComponent<info_reader>();
		reader.resource_file = resource;
		reader.language_spanish = PlayerPrefs.GetString("Idioma") == "Spanish";
		reader.interface_o = make("interface_ios", null, 0, 0, 0);
		reader.interface_o.AddComponent<interface_ios>();
		reader.font_resizer_o = make("font_resizer", null, 0, 0, 0);
		reader.font_resizer_o.AddComponent<font_resizer>();
	}
}
