/*
 * Checks the first start with no scene. The host stores default preferences, with Idioma taken
 * from the UI culture, and prints only a request for scene_principal. It also checks that the
 * languages component answers in whichever language Idioma holds.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one global scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class startup_tests {

	[Theory]
	[InlineData("en-GB", "English")]
	[InlineData("es-ES", "Spanish")]
	public void start_up_writes_the_preferences_and_asks_for_the_main_scene(string culture, string idioma){
		CultureInfo before = CultureInfo.CurrentUICulture;
		var printed = new StringWriter();
		host.output = printed;
		try {
			CultureInfo.CurrentUICulture = new CultureInfo(culture);
			host.Start(null, null);
		} finally {
			CultureInfo.CurrentUICulture = before;
		}
		Assert.Equal("level scene_principal", printed.ToString().Trim());
		Assert.Equal(idioma, PlayerPrefs.GetString("Idioma"));
		Assert.Equal("On", PlayerPrefs.GetString("Ayuda"));
		Assert.Equal("Android", PlayerPrefs.GetString("PlataformaReal"));
		Assert.Equal(0, PlayerPrefs.GetInt("MostradoAnuncio"));
		Assert.Equal("Off", PlayerPrefs.GetString("FreeVersion"));
		Assert.StartsWith("market://", PlayerPrefs.GetString("DeveloperStore"));
	}

	[Fact]
	public void languages_follows_the_idioma_preference(){
		// The component is added to a bare object with no scene started, and Idioma changes
		// between calls. The test therefore expects the text to follow the preference at each
		// lookup, not at creation.
		var texts = new GameObject("game").AddComponent<languages>();
		PlayerPrefs.SetString("Idioma", "Spanish");
		Assert.Equal("Siguiente", texts.GiveMeMessage("siguiente"));
		Assert.Contains("línea media", texts.GiveMeMessage("corte_incorrecto"));
		PlayerPrefs.SetString("Idioma", "English");
		Assert.Equal("Next", texts.GiveMeMessage("siguiente"));
		Assert.Equal("Open surgery", texts.GiveMeMessage("cirugia_abierta"));
	}
}
