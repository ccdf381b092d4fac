/*
 * Runs the scenes in the simulated engine and checks what the labels, sliders and screen show.
 * Each test loads a scene through Program.Load, advances Engine.Frame in 0.1 s steps, and looks
 * objects up by name. The tests share the engine's static scene and clock and the playerprefs.txt
 * file, so Draw writes the prefs before it loads the main scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// One frame, so that the new scene's Start methods have run, as Program.Step does.
	/// </summary>
	static void Load(string scene) {
		Program.Load(scene);
		Engine.Frame(.1f, KeyCode.None);
	}

	static void Run(float seconds) { for (float t = 0; t < seconds; t += .1f) Engine.Frame(.1f, KeyCode.None); }
	static UILabel Label(string name) { return GameObject.Find(name).GetComponent<UILabel>(); }

	/// <summary>
	/// Checks that the label is visible before parsing it, so a hidden number fails the test
	/// instead of being read.
	/// </summary>
	static int Shown(string name) {
		Assert.True(Label(name).alpha > 0);
		return int.Parse(Label(name).text);
	}

	static void Draw(int total, string bonus) {
		PlayerPrefs.SetInt("totalnums", total);
		PlayerPrefs.SetInt("highestnum", 9);
		PlayerPrefs.SetString("powerball", bonus);
		Load("main");
	}

	[Fact]
	public void SettingsStartWithDefaultsAndSaveEntries() {
		PlayerPrefs.DeleteAll();
		Load("intro");
		// After DeleteAll, the intro shows 5, 58 and a checked bonus box, and these defaults are
		// written to the prefs.
		Assert.Contains("TotalNumbers: 5\nHighestNumber: 58\nPowerBall: [x]\n", Program.Screen());
		Assert.Equal("58 true", PlayerPrefs.GetInt("highestnum") + " " + PlayerPrefs.GetString("powerball"));
		Program.Send("Settings", "OnTotalNums", "7");
		Program.Send("Settings", "OnHighestNum", "nine");
		Program.Send("Settings", "OnCheckPB", null);
		// Reloading the intro shows the entries that were saved, and an entry that isn't a number
		// comes back as 0.
		Load("intro");
		Assert.Contains("TotalNumbers: 7\nHighestNumber: 0\nPowerBall: [ ]\n", Program.Screen());
		Engine.Frame(.1f, KeyCode.Escape);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void DrawRevealsDistinctNumbersThenTheBonusBall() {
		Draw(5, "true");
		Run(22);
		// At 22 s the first number shows big while SmallNum1 holds the same text but stays hidden.
		Assert.Equal(Label("SmallNum1").text, Label("BigNumbers").text);
		Assert.True(Label("BigNumbers").alpha > 0 && Label("SmallNum1").alpha == 0);
		Run(78);
		int[] numbers = Enumerable.Range(1, 5).Select(i => Shown("SmallNum" + i)).ToArray();
		Assert.Equal(5, numbers.Distinct().Count());
		// With highestnum 9, every number and the bonus ball must lie in 1 to 9.
		Assert.All(numbers.Append(Shown("zPowerBall")), n => Assert.InRange(n, 1, 9));
		Assert.Null(GameObject.Find("SkullSpiner") ?? GameObject.Find("BigNumbers"));
		Assert.Equal("Goodluck!", Label("DeadSpeak").text);
		// Escape in the main scene loads a scene at the end of the frame, and that scene has
		// Settings in it.
		Assert.True(Engine.Frame(.1f, KeyCode.Escape));
		Assert.NotNull(GameObject.Find("Settings"));

		Draw(12, "false");
		Run(22);
		Assert.NotNull(GameObject.Find("SmallNum9"));
		Assert.Null(GameObject.Find("zPowerBall"));
	}

	[Fact]
	public void GhostMessagesComeFromTheListWithoutRepeats() {
		Draw(9, "true");
		Run(21);
		List<string> messages = GameObject.Find("DeadSpeak").GetComponent<DeadSpeakScript>().arrayOfStrings;
		List<string> shown = new List<string>();
		string last = "";
		for (int f = 0; f < 1100; f++) {
			Engine.Frame(.1f, KeyCode.None);
			string text = Label("DeadSpeak").text;
			// Counts a message once it is fully typed: the text has changed, it extends the
			// previous text, and it equals a list entry.
			if (text != last && text.StartsWith(last) && messages.Contains(text)) shown.Add(text);
			last = text;
		}
		Assert.True(shown.Count >= 12);
		Assert.DoesNotContain(messages[0], shown);
		for (int i = 1; i < shown.Count; i++) Assert.NotEqual(shown[i - 1], shown[i]);
	}

	[Fact]
	public void MetersShowReadingsInRange() {
		Draw(5, "true");
		for (int i = 0; i < 10; i++) {
			Run(1);
			// EMF text is a number from 1 to 29 followed by MG.
			Assert.Matches("^([1-9]|[12][0-9])MG$", Label("EMFText").text);
			foreach (string slider in new[] { "EMF", "Noise", "Cold" })
				Assert.InRange(GameObject.Find(slider).GetComponent<UISlider>().sliderValue, 0, 1);
		}
	}

	[Fact]
	public void CameraShakesAndComesBack() {
		Draw(5, "true");
		Transform camera = GameObject.Find("Camera").transform;
		Run(.5f);
		Assert.NotEqual(0, camera.position.x);
		Run(1);
		Assert.Equal(new Vector3(0, 0, 0), camera.position);
	}

	[Fact]
	public void SoundTogglesOffAndOn() {
		Load("intro");
		Assert.Contains("Sound: on", Program.Screen());
		Program.Send("Sound", "OnSound", null);
		Assert.Contains("Sound: off", Program.Screen());
		Program.Send("Sound", "OnSound", null);
		Assert.Contains("Sound: on", Program.Screen());
	}
}
