// Does the engine's part: builds the scenes from the scripts, runs frames and turns commands into taps and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Builds the intro scene objects in the order Screen prints them, and gives the settings
	/// script its two entry labels and the bonus checkbox, which starts checked.
	/// </summary>
	public static void IntroScene() {
		MainSettingsScript settings = New<MainSettingsScript>("Settings");
		settings.totalNumbersLabel = New<UILabel>("TotalNumbers").gameObject;
		settings.highestNumberLabel = New<UILabel>("HighestNumber").gameObject;
		settings.powerballBox = New<UICheckbox>("PowerBall");
		settings.powerballBox.isChecked = true;
		New<AudioSource>("Sound").gameObject.AddComponent<SoundToggleScript>();
	}

	public static void MainScene() {
		MainScript main = New<MainScript>("Main");
		main.arrayOfInts = new List<int>();
		main.bigNumber = New<BigNumberScript>("BigNumbers").gameObject;
		// Alpha 0 keeps the big number out of Screen until something raises it, such as its
		// TweenAlpha.
		main.bigNumber.AddComponent<UILabel>().alpha = 0;
		main.bigNumber.AddComponent<TweenAlpha>();
		main.bigNumber.AddComponent<TweenScale>();
		main.bigNumber.active = false;
		main.parentPanel = New<UITable>("Table").gameObject;
		main.parentLabel = New<UILabel>("SmallNum").gameObject;
		// Find, Screen and the frame loop all skip inactive objects, but a clone made with
		// Object.Instantiate starts active, because every new GameObject does.
		main.parentLabel.active = false;
		UILabel bonus = New<UILabel>("PowerBallNum");
		bonus.color = new Color(1, 0, 0, 1);
		main.pbLabel = bonus.gameObject;
		main.pbLabel.active = false;
		main.deadspeak = New<UILabel>("DeadSpeak").gameObject;
		DeadSpeakScript deadSpeak = main.deadspeak.AddComponent<DeadSpeakScript>();
		// While disabled, Engine.Frame gives it no Start and no Update.
		deadSpeak.enabled = false;
		deadSpeak.arrayOfStrings = new List<string>();
		new GameObject("SkullSpiner");
		MeterScript meter = New<MeterScript>("Meter");
		meter.emfMeterSlider = New<UISlider>("EMF");
		meter.soundSlider = New<UISlider>("Noise");
		meter.tempSlider = New<UISlider>("Cold");
		meter.emfTextLabel = New<UILabel>("EMFText");
		meter.ambient = New<UILabel>("Ambient");
		ShakeScript shake = New<ShakeScript>("Camera");
		shake.shakeObject = shake.gameObject;
		shake.xyz = new Vector3(5, 5, 0);
		New<AudioSource>("Sound").gameObject.AddComponent<SoundToggleScript>();
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.scene, so the order of these calls is
	/// the order Screen prints.
	/// </summary>
	static T New<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	// Loads a scene, with both scenes registered for Application.LoadLevel.
	public static void Load(string scene) {
		Engine.scenes["intro"] = IntroScene;
		Engine.scenes["main"] = MainScene;
		Engine.Load(scene);
	}

	public static void Main() {
		Load("intro");
		// An empty frame runs first so that Start has run before the first screen is printed.
		Step(KeyCode.None);
		Console.Write(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			// The added space makes sure there is a second word: "esc" splits into "esc" and "",
			// so words[1] exists, and "wait  3" with two spaces gives an empty arg and so one
			// frame.
			string[] words = (line.Trim() + " ").Split(' ');
			string arg = words[1];
			KeyCode key = KeyCode.None;
			float seconds = 0;
			// Any failure prints the help and runs no frame: an unknown command, a name that Find
			// can't see in the current scene, or a message that no script takes.
			try {
				switch (words[0]) {
				case "total": Type("TotalNumbers", "OnTotalNums", arg); break;
				case "highest": Type("HighestNumber", "OnHighestNum", arg); break;
				case "bonus":
					UICheckbox box = GameObject.Find("PowerBall").GetComponent<UICheckbox>();
					box.isChecked = !box.isChecked;
					Send("Settings", "OnCheckPB", null);
					break;
				case "sound": Send("Sound", "OnSound", null); break;
				case "go": Application.LoadLevel("main"); break;
				case "esc": key = KeyCode.Escape; break;
				case "wait": float.TryParse(arg, out seconds); break;
				default: throw new ArgumentException();
				}
			} catch (Exception) {
				Console.WriteLine("commands: total N, highest N, bonus, sound, go (intro screen); esc; wait S");
				continue;
			}
			// A wait runs ten frames per second, so "wait 2.5" runs 25. Other commands, and a wait
			// arg that doesn't parse, run one frame.
			int frames = Math.Max(1, (int)Math.Round(seconds * 10));
			for (int f = 1; f <= frames && !Engine.quit; f++) {
				// The key goes only into the first frame, because GetKeyDown is true only in the
				// frame it was passed to.
				Step(f == 1 ? key : KeyCode.None);
				// Prints once per simulated second and at the end, so 25 frames print after frames
				// 10, 20 and 25.
				if (f % 10 == 0 || f == frames) Console.Write(Screen());
			}
		}
	}

	// A typed entry: the field's label shows it and "Settings" gets it as typed.
	static void Type(string field, string message, string text) {
		GameObject.Find(field).GetComponent<UILabel>().text = text;
		Send("Settings", message, text);
	}

	public static void Send(string name, string message, object value) {
		// With RequireReceiver, SendMessage throws when no script on the object has the method.
		GameObject.Find(name).SendMessage(message, value, SendMessageOptions.RequireReceiver);
	}

	// One frame, and one more when it loaded a scene, so that the new scene's Start has run.
	static void Step(KeyCode key) {
		if (Engine.Frame(0.1f, key)) Engine.Frame(0.1f, KeyCode.None);
	}

	// What the screen shows: the time, then each shown label, slider, checkbox and sound, in scene order.
	public static string Screen() {
		string screen = "-- " + Time.time.ToString("0.0") + " s\n";
		foreach (GameObject go in Engine.scene.Where(g => g.active)) {
			UILabel label = go.GetComponent<UILabel>();
			UISlider slider = go.GetComponent<UISlider>();
			UICheckbox box = go.GetComponent<UICheckbox>();
			AudioSource audio = go.GetComponent<AudioSource>();
			// A label takes precedence over the other components, and a label at alpha 0 hides the
			// whole object. Objects with none of these components print nothing.
			string shown = label != null ? (label.alpha > 0 ? label.text : null)
				: slider != null ? slider.sliderValue.ToString("0.00")
				: box != null ? (box.isChecked ? "[x]" : "[ ]")
				: audio != null ? (audio.enabled ? "on" : "off") : null;
			if (shown != null) screen += go.name + ": " + shown + "\n";
		}
		return screen;
	}
}
