// The scenes the host builds in code, with only the objects and fields that the scripts use.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class scenes {

	public static readonly Dictionary<string, Action<string>> builders = new Dictionary<string, Action<string>> {
		{ "cirugia_abierta_step1", r => step1() },
		{ "cirugia_abierta_step2", r => step2() },
		{ "cirugia_abierta_step3", r => step3() },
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
}
