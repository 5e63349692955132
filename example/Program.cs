using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part that Unity does for the game: lays out the scene GameManager needs as
/// blank placeholders, runs frames on real time, and turns typed button names into clicks.
/// </summary>
public static class Example {

	static string[] units = { "Bard", "Barbarian", "Thief", "Archer", "Knight", "Mage", "Druid", "Paladin", "GrandWizard" };
	static string[] items = { "Throne", "TreasureChest", "DiscoBall", "Wench1", "Wench2", "Cape", "Orb", "Sword", "Crown" };

	const float frameRate = 60;
	static int frame;
	static List<GameObject> placeholders = new List<GameObject> ();

	/// <summary>
	/// A new scene: the objects GameManager finds by name, the main camera with its music, and an
	/// object for each of GameManager's public GameObject and AudioClip fields.
	/// </summary>
	public static GameManager BuildScene () {
		Host.NewScene ();
		frame = 0;
		placeholders.Clear ();

		GameObject camera = new GameObject ("Main Camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ().clip = new AudioClip ("music");

		List<string> texts = new List<string> { "CoffersCash", "JewelCount", "BJewelCost" };
		texts.AddRange (units.SelectMany (unit => new[] { unit + "Count", unit + "Earning", unit + "Cost" }));
		texts.AddRange (items.Select (item => item + "Cost"));
		foreach (string name in texts) {
			Make (name).AddComponent<Text> ();
		}
		foreach (string item in items) {
			Make (item + "Buy").AddComponent<Button> ();
		}

		GameObject host = new GameObject ("GameManager");
		GameManager game = host.AddComponent<GameManager> ();
		host.AddComponent<AchievementsAndLeaderboardScript> ();
		foreach (FieldInfo field in typeof (GameManager).GetFields ()) {
			if (field.FieldType == typeof (AudioClip)) {
				field.SetValue (game, new AudioClip (field.Name));
			} else if (field.Name == "_GameManager") {
				field.SetValue (game, host);
			} else if (field.FieldType == typeof (GameObject)) {
				GameObject placeholder = Make (field.Name);
				if (field.Name.EndsWith ("Slider") || field.Name.EndsWith ("ProgBar")) {
					placeholder.AddComponent<Slider> ();
				}
				field.SetValue (game, placeholder);
			}
		}
		game.instructionsPanel.SetActive (false);
		return game;
	}

	static GameObject Make (string name) {
		GameObject placeholder = new GameObject (name);
		placeholders.Add (placeholder);
		return placeholder;
	}

	/// <summary>
	/// Runs the frames, at a fixed rate, up to the given seconds since the start.
	/// </summary>
	public static void RunTo (double seconds) {
		for (; frame / frameRate <= seconds; frame++) {
			Host.Frame (frame / frameRate);
		}
	}

	/// <summary>
	/// A handler's name is that button's click; AdjustVolume and AdjustFX with a number move that
	/// slider and send its change. Returns false on quit, after saving as Unity does.
	/// </summary>
	public static bool Command (GameManager game, string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return true;
		}
		if (words.Length == 1 && words[0] == "quit") {
			PlayerPrefs.Save ();
			return false;
		}
		MethodInfo handler = typeof (GameManager).GetMethod (words[0], new[] { typeof (float) });
		if (handler != null && words.Length == 2 && float.TryParse (words[1], out float value)) {
			(words[0] == "AdjustVolume" ? game.volSlider : game.fxSlider).GetComponent<Slider> ().value = value;
			game.gameObject.SendMessage (words[0], value);
		} else if (words.Length == 1 && typeof (GameManager).GetMethod (words[0], Type.EmptyTypes)?.ReturnType == typeof (void)) {
			game.gameObject.SendMessage (words[0]);
		} else {
			Console.WriteLine ("unknown: " + line.Trim () + " (nothing changed)");
		}
		return true;
	}

	public static string Screen (GameManager game) {
		List<string> lines = placeholders.Where (o => o.GetComponent<Text> () != null).Select (o => o.name + ": " + o.GetComponent<Text> ().text).ToList ();
		lines.Add ("shown: " + string.Join (", ", placeholders.Where (o => o.name.StartsWith ("sp") || o == game.instructionsPanel).Where (o => o.activeSelf).Select (o => o.name)));
		lines.Add ("locked: " + string.Join (", ", placeholders.Where (o => o.GetComponent<Button> () != null && !o.GetComponent<Button> ().interactable).Select (o => o.name)));
		lines.Add ("progress: " + string.Join (", ", placeholders.Where (o => o.name.EndsWith ("ProgBar") && o.activeSelf).Select (o => o.name + " " + o.GetComponent<Slider> ().value.ToString ("0.00"))));
		lines.Add ("tab y: " + game.bottomTab.transform.localPosition.y + ", music volume: " + Camera.main.GetComponent<AudioSource> ().volume);
		return string.Join (Environment.NewLine, lines);
	}

	static void Main () {
		PlayerPrefs.path = "PlayerPrefs.txt";
		GameManager game = BuildScene ();
		Stopwatch clock = Stopwatch.StartNew ();
		Console.WriteLine ("Type a button's name (hireBard, BuyThrone, addTax, ...), AdjustVolume 40, an empty line, or quit.");
		string line = "";
		for (;;) {
			RunTo (clock.Elapsed.TotalSeconds);
			if (!Command (game, line ?? "quit")) {
				return;
			}
			// The frame that takes the click, as Unity's does before it draws the screen.
			RunTo (frame / frameRate);
			Console.WriteLine (Screen (game));
			Console.Write ("> ");
			line = Console.ReadLine ();
		}
	}
}
