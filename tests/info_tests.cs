/*
 * Opens the info scene on its page resource and checks the layout by reading the rectangles of
 * drawn entries from Engine.DrawList. It then works the figure: a tap opens it full screen and
 * hides the two overlays, a pinch and the Plus key zoom it, and a tap near the bottom-left corner
 * closes it. Further tests cover the references heading for each UI culture, drag scrolling and a
 * portrait screen.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class info_tests {

	/// <summary>
	/// Resources are read relative to the current directory, so that is set to the build output
	/// first. The screen size is applied after play.start's 1280 by 720 and before the first frame
	/// runs.
	/// </summary>
	static void open_page(int width = 1280, int height = 720){
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);
		play.start("info", "page");
		Engine.SetScreen(width, height);
		play.run("wait 1");
	}

	static Rect rect(string text) => Engine.DrawList.First(e => e.text == text).rect;

	static void same(Rect expected, Rect actual){
		Assert.Equal(new[] { expected.x, expected.y, expected.width, expected.height },
			new[] { actual.x, actual.y, actual.width, actual.height }, (a, b) => Math.Abs(a - b) < 0.01f);
	}

	[Fact]
	public void a_page_is_drawn_and_its_image_opened_zoomed_and_closed(){
		open_page();
		same(new Rect(0, 0, 1280, 93.6f), rect("Ovariohysterectomy"));
		same(new Rect(0, 93.6f, 1280, 25), rect("Approach"));
		// The figure spans the width at a 3/8 height ratio: 1280 × 3/8 = 480, just as 720 × 3/8 =
		// 270 in portrait.
		Assert.Equal(480, rect("figure").height, 3);
		Assert.True(play.drawn("The uterus is found behind the bladder."));
		Assert.True(play.drawn("Author A. A reference book. 2001."));
		// Mouse y counts up from the bottom, so (1233, 47) is the centre of the 93.6-pixel +
		// button at the bottom right: 1280 − 46.8 and 46.8.
		play.tap(1233, 47);
		Assert.Equal(31, rect("Approach").height);
		play.tap(640, 420);
		play.run("wait 1");
		Assert.False(play.find("interface_ios").activeSelf || play.find("font_resizer").activeSelf);
		same(new Rect(0, 0, 1280, 720), rect("figure"));
		play.run("touch 600 360 680 360; wait 1; touch 560 360 720 360; wait 1; touch 500 360 780 360; wait 1; lift; wait 1");
		Rect zoomed = rect("figure");
		Assert.Equal(840, zoomed.height, 1);
		// (720 − 840) / 2 = −60, so the zoomed figure stays vertically centred on the screen.
		Assert.Equal(-60, zoomed.y, 1);
		play.run("key Plus; wait 120; keyup Plus; wait 1");
		Assert.Equal(7200, rect("figure").height, 1);
		play.tap(57, 58);
		play.run("wait 1");
		Assert.True(play.find("interface_ios").activeSelf && play.find("font_resizer").activeSelf);
		Assert.Equal(1280, rect("figure").width);
	}

	[Theory]
	[InlineData("en-GB", "References")]
	[InlineData("es-ES", "Referencias")]
	public void the_references_heading_follows_the_language(string culture, string heading){
		CultureInfo before = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try {
			open_page();
		} finally {
			CultureInfo.CurrentUICulture = before;
		}
		Assert.True(play.drawn(heading));
	}

	[Fact]
	public void a_drag_on_the_image_scrolls_the_page_and_opens_nothing(){
		open_page();
		float y = rect("figure").y;
		play.drag(640, 420, 640, 520, 2);
		play.run("wait 5");
		Assert.True(rect("figure").y < y);
		Assert.True(play.find("interface_ios").activeSelf);
	}

	[Fact]
	public void the_portrait_layout_sizes_by_the_screen_height(){
		open_page(720, 1280);
		same(new Rect(0, 0, 720, 93.6f), rect("Ovariohysterectomy"));
		same(new Rect(720 - 93.6f, 1280 - 93.6f, 93.6f, 93.6f), rect("+"));
		same(new Rect(0, 93.6f, 720, 25), rect("Approach"));
		Assert.Equal(270, rect("figure").height, 3);
		play.tap(360, 1280 - 400);
		play.run("wait 1");
		same(new Rect(0, 0, 720, 1280), rect("figure"));
		same(new Rect(14.4f, 1280 - 64 - 14.4f, 64, 64), Engine.DrawList.Last().rect);
	}
}
