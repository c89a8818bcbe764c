/*
 * Plays the open-surgery step scenes through play. In step 1 it covers the midline cut through
 * three layers (the electric scalpel for the subcutaneous layer, scissors for the linea alba), the
 * rewind after a wrong line, and turning the body by a drag. In step 2 it covers the forceps and
 * the layer opener, and in step 3 the forceps following the pointer. Progress is read from a
 * clip's normalizedTime, where 1 means played to the end and 0 means rewound.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class steps_tests {

	// Screen points of step 1's cut lines 1 and 13 once the camera has come in.
	const float line_x = 570, line_1_y = 468, line_13_y = 368;

	/// <summary>
	/// After the test checks that the instruction is the first drawn entry, a tap and 80 frames
	/// (1.33 s at the fixed 1/60 s step) bring the camera in. This is the state the cut-line
	/// constants assume.
	/// </summary>
	static StringWriter step1_ready(){
		StringWriter printed = play.start("cirugia_abierta_step1");
		play.run("wait 1");
		Assert.True(play.drawn("Open surgery"));
		Assert.StartsWith("Double-tap the abdominal wall", Engine.DrawList[0].text);
		play.tap(640, 240);
		play.run("wait 80");
		return printed;
	}

	/// <summary>
	/// Two taps on the same point choose the line. The default four-step drag then moves 170 pixels
	/// right, 42.5 per frame.
	/// </summary>
	static void choose_and_cut(float y){
		play.tap(line_x, y);
		play.tap(line_x, y);
		play.run("wait 30");
		play.drag(line_x, y, line_x + 170, y);
	}

	[Fact]
	public void step1_cuts_skin_subcutaneous_and_linea_alba_then_loads_step2(){
		StringWriter printed = step1_ready();
		choose_and_cut(line_13_y);
		Assert.Equal(1, play.time("surgery_room", "corte13"));
		play.run("wait 200");
		Assert.True(play.find("electric_scalpel_model").activeSelf);
		play.run("press " + line_x + " " + line_13_y + "; wait 1; move 620 368; wait 1; move 660 368; wait 1");
		Assert.True(play.find("smoke").GetComponent<ParticleSystem>().enableEmission);
		play.run("move 750 368; wait 1; release; wait 1");
		Assert.Equal(1, play.time("subcutaneous", "corte2"));
		Assert.False(play.find("smoke").GetComponent<ParticleSystem>().enableEmission);
		play.run("wait 300");
		Assert.True(play.find("scissors_model").activeSelf);
		play.drag(710, line_13_y, 540, line_13_y);
		Assert.Equal(1, play.time("linea_alba", "corte2"));
		play.run("wait 1");
		Assert.True(play.drawn("Next"));
		play.tap(1150, 130);
		Assert.EndsWith("level cirugia_abierta_step2", printed.ToString().Trim());
		Assert.NotNull(GameObject.Find("forceps"));
	}

	[Fact]
	public void step1_a_cut_off_the_midline_is_rewound_for_another_try(){
		step1_ready();
		choose_and_cut(line_1_y);
		Assert.Equal(1, play.time("surgery_room", "corte1"));
		play.run("wait 40");
		Assert.True(play.drawn("The cut is not on the midline. Try again."));
		play.tap(640, 240);
		Assert.Equal(0, play.time("surgery_room", "corte1"));
		Assert.False(play.drawn("The cut is not on the midline. Try again."));
		choose_and_cut(line_13_y);
		play.run("wait 200");
		Assert.True(play.find("electric_scalpel_model").activeSelf);
	}

	[Fact]
	public void step1_cloth_turns_the_body_within_155_and_205_degrees(){
		play.start("cirugia_abierta_step1");
		Transform body = play.find("body").transform;
		play.drag(383, 358, 383, 458);
		// Vertical drags turn the yaw by 150° per 1280 pixels, so 100 up gives 180 − 11.72 =
		// 168.28. Another 342 up would reach 128.2 and stops at 155. Two drags of 358 down give
		// 155 + 41.95 = 196.95, then 238.9, which is held at 205.
		Assert.Equal(180 - 100/1280f*150, body.rotation.eulerAngles.y, 2);
		play.drag(383, 358, 383, 700);
		Assert.Equal(155, body.rotation.eulerAngles.y, 2);
		play.drag(383, 358, 383, 0);
		play.drag(383, 358, 383, 0);
		Assert.Equal(205, body.rotation.eulerAngles.y, 2);
		Assert.Equal(90, body.rotation.eulerAngles.x, 2);
	}

	[Fact]
	public void step2_forceps_are_placed_and_the_drag_opens_all_layers(){
		play.start("cirugia_abierta_step2");
		play.run("wait 40");
		Assert.Equal(-1.853f, play.find("forceps").transform.position.y, 3);
		play.drag(600, 330, 640, 360);
		play.run("wait 90");
		Assert.False(play.find("forceps").activeSelf);
		Assert.True(play.find("forceps_or1").activeSelf && play.find("forceps_or2").activeSelf);
		Assert.Equal(1.241f, play.find("Main Camera").transform.position.z, 3);
		play.drag(640, 300, 640, 600);
		foreach(string o in new[] { "opener", "opener_layer1", "opener_layer2", "opener_layer3" })
			Assert.Equal(1, play.time(o, "anim"));
		play.run("wait 1");
		Assert.False(play.find("opener").GetComponent<cirugia_abierta_step2_opener>().enabled);
		play.tap(40, 160);
		Assert.True(play.drawn("OK"));
		play.tap(640, 180);
		Assert.False(play.drawn("OK"));
		// The scene restarts, and Plataforma is set before its first frame. After that frame, the
		// interface_ios behaviour is expected to be disabled.
		play.start("cirugia_abierta_step2");
		PlayerPrefs.SetString("Plataforma", "Android");
		play.run("wait 1");
		Assert.False(play.find("interface_ios").GetComponent<interface_ios>().enabled);
	}

	[Fact]
	public void step3_forceps_follow_the_pointer_once_the_camera_is_in(){
		play.start("cirugia_abierta_step3");
		play.tap(640, 180);
		play.run("wait 70; move 700 400; wait 1");
		Assert.Equal(1.241f, play.find("Main Camera").transform.position.z, 3);
		Vector3 forceps = play.find("forceps").transform.position;
		// Projecting the forceps' x and y at depth 6.49 must land on the pointer's x of 700,
		// compared to zero decimal places.
		Assert.Equal(700, Engine.FirstCamera().WorldToScreenPoint(new Vector3(forceps.x, forceps.y, 6.49f)).x, 0);
	}
}
