/*
 * Drives the anatomy and instruments viewers. A one-finger drag turns the model with momentum,
 * while a pinch leaves it still. Taps on the side panel or on a model choose an organ and make the
 * others see-through, and drags over the panel only scroll it. Instruments show one at a time on
 * layer 0 with the rest on layer 9, and the separador's brake holds its open clip.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class viewers_tests {

	// Mouse y of the first panel button's centre, and of the separador's once the panel is scrolled to the end.
	const float first_button = 530, separador_scrolled = 380;

	static Quaternion turn() => play.find("object_x").transform.rotation;

	static Material material(string organ) => play.find(organ).renderer.material;

	static float time(string name, string clip = "anim") => play.time(name, clip);

	[Fact]
	public void a_drag_in_the_middle_turns_the_model_with_momentum_and_the_tilt_held(){
		play.start("anatomy");
		play.run("touch 400 300 700 300; wait 1; touch 600 300 900 300; wait 1; touch 800 300 1100 300; wait 1; lift; wait 1");
		// A w of 1 is the identity quaternion, so the two-finger gesture left the model unturned.
		Assert.Equal(1, turn().w);
		play.drag(400, 100, 500, 400, 6);
		Quaternion after_release = turn();
		Assert.NotEqual(1, after_release.w);
		play.run("wait 10");
		// A rotation that is still changing ten frames after release shows momentum.
		Assert.NotEqual(after_release, turn());
		play.run("wait 60");
		// If this tilt is about x alone, x = sin(θ/2) in [0.69, 0.701] puts θ between about 87°
		// and 89°.
		Assert.InRange(play.find("object_y").transform.localRotation.x, 0.69f, 0.701f);
	}

	[Fact]
	public void anatomy_a_tap_on_the_panel_or_on_an_organ_chooses_it(){
		play.start("anatomy");
		play.tap(96, first_button);
		play.run("wait 1");
		Assert.Equal(1, material("utero").color.a);
		Assert.Equal(1, material("utero").color.r);
		Assert.True(material("utero").color.b < 1);
		Assert.Equal(0.65f, material("mesometrio").color.a);
		Assert.Equal("Custom/Transparent/Diffuse+5", material("mesometrio").shader.name);
		play.tap(677, 322);
		play.run("wait 1");
		Assert.Equal("Diffuse", material("ligamento_d").shader.name);
		Assert.Equal(0.65f, material("utero").color.a);
		Assert.Equal(0.3f, material("utero").color.r, 3);
	}

	[Fact]
	public void a_drag_over_the_panel_scrolls_it_and_chooses_nothing(){
		play.start("anatomy");
		play.run("wait 1");
		play.drag(96, first_button, 96, first_button + 60, 2);
		float y = Engine.DrawList.First(e => e.text == "utero_text").rect.y;
		play.run("wait 10");
		Assert.True(Engine.DrawList.First(e => e.text == "utero_text").rect.y < y);
		Assert.Equal(1, material("utero").color.a);
		Assert.Equal("Diffuse", material("mesometrio").shader.name);
	}

	[Fact]
	public void instruments_show_one_at_a_time_and_a_tap_plays_it(){
		play.start("instruments");
		// Panel buttons are 193 mouse pixels apart, and mouse y counts up from the bottom, so this
		// button sits one step lower on screen than the first.
		play.tap(96, first_button - 193);
		play.run("wait 1");
		Assert.Equal(0, play.find("cangrejo").layer);
		Assert.True(scenes.tools.Where(t => t != "cangrejo").All(t => play.find(t).layer == 9));
		play.tap(640, 330);
		play.run("wait 20");
		Assert.Equal(1, time("cangrejo"));
		play.tap(640, 330);
		play.run("wait 20");
		Assert.Equal(0, time("cangrejo"));
		play.tap(96, first_button - 2*193);
		// Unlike cangrejo, which toggles on each tap, clamp's clip follows the press. Held for 20
		// frames it reaches 1, and 20 frames after release it is back at 0.
		play.run("wait 1; press 640 330; wait 20");
		Assert.Equal(9, play.find("cangrejo").layer);
		Assert.Equal(1, time("clamp"));
		play.run("release; wait 20");
		Assert.Equal(0, time("clamp"));
	}

	[Fact]
	public void the_separador_brake_blocks_its_forceps(){
		play.start("instruments");
		play.drag(96, 100, 96, 600, 2);
		// Mouse y counts up from the bottom, so the drag from y 100 to y 600 scrolls the panel to
		// its end. The separador's button is then at the scrolled position.
		play.run("wait 60");
		play.tap(96, separador_scrolled);
		play.run("wait 1");
		Assert.Equal(0, play.find("collider_forceps").layer);
		play.tap(656, 360);
		play.run("wait 20");
		Assert.Equal(1, time("separador", "open"));
		play.tap(623, 360);
		play.run("wait 20");
		Assert.Equal(1, time("separador", "brake"));
		// With the brake on, a tap on the open point leaves open at 1. Tapping the brake and then
		// the open point lets both clips return to 0.
		play.tap(656, 360);
		play.run("wait 20");
		Assert.Equal(1, time("separador", "open"));
		play.tap(623, 360);
		play.tap(656, 360);
		play.run("wait 20");
		Assert.Equal(0, time("separador", "open"));
		Assert.Equal(0, time("separador", "brake"));
	}
}
