/*
 * Drives the game the way the example host does, but from tests instead of typed lines. The
 * constructor sends everything the stubs print into a StringWriter, so sounds and achievement
 * reports become readable text. Launch must run before any click or read: it writes a fresh prefs
 * file, points PlayerPrefs at it, builds the scene and runs frame 0. Click returns only the output
 * of its own command. Saved reads the file on disk, so it sees a value only after the game has
 * called Save.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's scene, time and PlayerPrefs are static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, with its own PlayerPrefs file, runs frames,
/// clicks by the handler's name, and reads the texts, objects and printed sounds.
/// </summary>
public class GameTests : IDisposable {

	GameManager game;
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own temporary folder, and
	/// Dispose removes it with everything inside.
	/// </summary>
	string folder = Directory.CreateTempSubdirectory ("game").FullName;
	string prefs;
	StringWriter printed = new StringWriter ();

	public GameTests () {
		// Lines such as "sound: buyPass at volume 0.1" and "achievement ..." land here instead of
		// on the console.
		Console.SetOut (printed);
	}

	public void Dispose () {
		Directory.Delete (folder, true);
	}

	/// <summary>
	/// Starts with a saved file holding these "key=value" lines, and runs the first frame.
	/// </summary>
	void Launch (params string[] saved) {
		// A Guid name gives each Launch its own file, so a second Launch in the same test never
		// reads the first game's saves.
		prefs = Path.Combine (folder, Guid.NewGuid () + ".txt");
		File.WriteAllLines (prefs, saved);
		// Setting path loads the file before BuildScene, so the game's Start on frame 0 already
		// sees the saved values.
		PlayerPrefs.path = prefs;
		game = Example.BuildScene ();
		Example.RunTo (0);
	}

	string Click (string line) {
		// Clearing first means the returned text holds only this command's prints.
		printed.GetStringBuilder ().Clear ();
		Example.Command (game, line);
		return printed.ToString ();
	}

	static string Text (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	string Saved (string key) {
		// First throws if the key was never saved; Substring drops the "key=" prefix.
		return File.ReadAllLines (prefs).First (line => line.StartsWith (key + "=")).Substring (key.Length + 1);
	}

	[Fact]
	public void NewGameSeedsGoldAndLevelsAndShowsThePrices () {
		Launch ();
		// Frame 1 (at 1/60 s) runs before the texts are read; the tests read texts only after such
		// a frame.
		Example.RunTo (0.02);
		Assert.Equal ("250", Text ("CoffersCash"));
		Assert.Equal (25, game.volSlider.GetComponent<Slider> ().value);
		Assert.Equal (50, game.fxSlider.GetComponent<Slider> ().value);
		Assert.Equal ("x0", Text ("BardCount"));
		Assert.Equal ("0 / 0.24sec", Text ("BardEarning"));
		Assert.Equal ("125", Text ("BardCost"));
		Assert.Equal ("2,000", Text ("BarbarianCost"));
		Assert.Equal ("820,125", Text ("GrandWizardCost"));
		Assert.Equal ("30", Text ("ThroneCost"));
		Assert.Equal ("25", Text ("Wench2Cost"));
		Assert.Equal ("10.0000 Trillion", Text ("BJewelCost"));
	}

	[Fact]
	public void ResumeShowsTheSavedGame () {
		Launch ("coffersGold=5000.50", "jewels=40", "bardCount=3", "grandWizardCount=2", "throne=1", "volumeLevel=70", "fxLevel=20");
		Example.RunTo (0.02);
		Assert.Equal ("5,001", Text ("CoffersCash"));
		Assert.Equal ("40", Text ("JewelCount"));
		Assert.Equal ("x3", Text ("BardCount"));
		Assert.Equal ("18 / 0.24sec", Text ("BardEarning"));
		Assert.Equal ("2,460,375", Text ("GrandWizardCost"));
		Assert.True (game.spThrone.activeSelf);
		Assert.False (GameObject.Find ("ThroneBuy").GetComponent<Button> ().interactable);
		Assert.Equal (0.7f, Camera.main.GetComponent<AudioSource> ().volume);
		Assert.Equal (20, game.fxSlider.GetComponent<Slider> ().value);
	}

	[Fact]
	public void OwnedUnitsPayOnTheirTimerAndShowAProgressBar () {
		Launch ("bardCount=3");
		Example.RunTo (0.27);
		// With three bards the earning is 18, so one payout after 0.24 s takes 250 to 268, and a
		// second by 0.5 s gives 286.
		Assert.Equal ("268", Text ("CoffersCash"));
		Example.RunTo (0.5);
		Assert.Equal ("286", Text ("CoffersCash"));
		Assert.True (game.bardProgBar.activeSelf);
		// The third argument compares to 3 decimal places.
		Assert.Equal (1 - 0.22f / 0.24f, game.bardProgBar.GetComponent<Slider> ().value, 3);
		Assert.False (game.barbarianProgBar.activeSelf);
	}

	[Fact]
	public void HireTakesTierTimesBaseTimesOnePlusCountAndSaves () {
		Launch ("coffersGold=2500", "bardCount=3", "barbarianCount=1");
		// Barbarian cost is 2,000 × (1 + 1 owned) = 4,000, which is more than the 2,500 gold, so
		// the hire fails.
		Assert.Equal ("4,000", Text ("BarbarianCost"));
		Assert.Contains ("buyFail", Click ("hireBarbarian"));
		Assert.Equal (2500, game.GetGold ());

		Assert.Contains ("buyPass", Click ("hireBard"));
		Example.RunTo (0.02);
		// A bard at count 3 costs 125 × 4 = 500, so 2,500 − 500 = 2,000; at count 4 the price
		// becomes 125 × 5 = 625.
		Assert.Equal ("2,000", Text ("CoffersCash"));
		Assert.Equal ("x4", Text ("BardCount"));
		Assert.Equal ("24 / 0.24sec", Text ("BardEarning"));
		Assert.Equal ("625", Text ("BardCost"));
		Assert.Equal ("4", Saved ("bardCount"));
		Assert.Equal ("2000", Saved ("coffersGold"));
	}

	[Fact]
	public void TaxTapPaysOnePercentOfTheEarningsOncePerSecond () {
		Launch ("bardCount=3");
		Assert.Contains ("buyPass", Click ("addTax"));
		// One percent of the 18 earning is 0.18; a second tap within the same second fails.
		Assert.Equal (250.18m, game.GetGold ());
		Assert.Contains ("buyFail", Click ("addTax"));
		Assert.Equal (250.18m, game.GetGold ());
		Example.RunTo (1.0);
		Assert.Contains ("buyPass", Click ("addTax"));
		// By 1.0 s four bard payouts of 18 have landed, at 0.24, 0.48, 0.72 and 0.96 s, plus a new
		// 0.18 tap.
		Assert.Equal (250.18m + 4 * 18 + 0.18m, game.GetGold ());
	}

	[Fact]
	public void JewelShopTradesGoldForAJewelBelowTheCap () {
		Launch ("coffersGold=10000000000000");
		Assert.Contains ("buyPass", Click ("BuyJewel"));
		// Exactly 1 gold is left, so the jewel cost 9,999,999,999,999, which is shown as "10.0000
		// Trillion".
		Assert.Equal (1, game.GetGold ());
		Assert.Equal ("1", Saved ("jewels"));
		Assert.Contains ("buyFail", Click ("BuyJewel"));
		Assert.Equal (1, game.GetGold ());

		// Relaunching rebuilds the scene and prefs; at 999,999 jewels the buy fails even with gold
		// to spare.
		Launch ("coffersGold=20000000000000", "jewels=999999");
		Assert.Contains ("buyFail", Click ("BuyJewel"));
		Example.RunTo (0.02);
		Assert.Equal (20000000000000, game.GetGold ());
		Assert.Equal ("999,999", Text ("JewelCount"));
	}

	[Fact]
	public void AddJewelGrantsAndSavesAJewel () {
		Launch ();
		Click ("AddJewel");
		Example.RunTo (0.02);
		Assert.Equal ("1", Text ("JewelCount"));
		Assert.Equal ("1", Saved ("jewels"));
	}

	[Fact]
	public void ThroneRoomItemIsBoughtOnceWithJewels () {
		Launch ("jewels=40");
		Assert.Contains ("buyPass", Click ("BuyThrone"));
		Example.RunTo (0.02);
		// The throne's price of 30 jewels leaves 40 − 30 = 10.
		Assert.Equal ("10", Text ("JewelCount"));
		Assert.True (game.spThrone.activeSelf);
		Assert.False (GameObject.Find ("ThroneBuy").GetComponent<Button> ().interactable);
		Assert.Equal ("1", Saved ("throne"));
		Assert.Contains ("buyFail", Click ("BuyThrone"));
		Assert.Contains ("buyFail", Click ("BuyTreasureChest"));
		Example.RunTo (0.04);
		Assert.Equal ("10", Text ("JewelCount"));
		Assert.False (game.spTreasureChest.activeSelf);
	}

	[Fact]
	public void SlidersSetMusicAndClickVolumes () {
		Launch ();
		Click ("AdjustVolume 40");
		Click ("AdjustFX 10");
		Example.RunTo (0.02);
		Assert.Equal (0.4f, Camera.main.GetComponent<AudioSource> ().volume);
		// The FX level of 10 plays click sounds at volume 0.1.
		Assert.Contains ("buyPass at volume 0.1", Click ("hireBard"));
		Assert.Equal (40, PlayerPrefs.GetInt ("volumeLevel"));
		Assert.Equal (10, PlayerPrefs.GetInt ("fxLevel"));
	}

	[Fact]
	public void TabAndInstructionsFlipOnEachClick () {
		Launch ();
		Click ("FlipTab");
		Assert.Equal (160, game.bottomTab.transform.localPosition.y);
		Click ("FlipTab");
		Assert.Equal (-230.0945f, game.bottomTab.transform.localPosition.y);
		Click ("displayInstructions");
		Assert.True (game.instructionsPanel.activeSelf);
		Click ("displayInstructions");
		Assert.False (game.instructionsPanel.activeSelf);
	}

	[Fact]
	public void FirstFrameSavesThenEveryThreeHundredSecondsAndOnQuit () {
		Launch ("bardCount=3");
		// The first frame has already written the file.
		Assert.Equal ("250", Saved ("coffersGold"));
		Example.RunTo (299);
		Assert.Equal ("250", Saved ("coffersGold"));
		Example.RunTo (300.1);
		Assert.NotEqual ("250", Saved ("coffersGold"));
		Example.RunTo (301);
		Click ("quit");
		// Quit calls PlayerPrefs.Save, so the file matches the gold held in memory.
		Assert.Equal (game.GetGold ().ToString (), Saved ("coffersGold"));
	}

	[Fact]
	public void MilestonesAreReportedOnceAndNotOnTheFirstFrame () {
		Launch ("coffersGold=2000000", "bardCount=1", "barbarianCount=1", "thiefCount=1", "archerCount=1", "knightCount=1", "mageCount=1", "druidCount=1", "paladinCount=1", "grandWizardCount=1");
		// Frame 0 reports nothing, even though every unit count is above zero.
		Assert.DoesNotContain ("achievement", printed.ToString ());
		Example.RunTo (1);
		string[] reports = printed.ToString ().Split ('\n').Where (line => line.StartsWith ("achievement")).ToArray ();
		// Across the 60 frames up to 1 s, each report appears exactly once.
		Assert.Equal (new[] { "achievement YOUR_ACHIEVEMENT_ID_01 +9 steps", "achievement YOUR_ACHIEVEMENT_ID_12 unlocked" }, reports);
	}

	/// <summary>
	/// The last row is above the cap and displays as 10.0000 Septillion.
	/// </summary>
	[Theory]
	[InlineData ("2500000000000", "2.5000 Trillion")]
	[InlineData ("2500000000000000", "2.5000 Quadrillion")]
	[InlineData ("2500000000000000000", "2.5000 Quintillion")]
	[InlineData ("2500000000000000000000", "2.5000 Sextillion")]
	[InlineData ("2500000000000000000000000", "2.5000 Septillion")]
	[InlineData ("99999999999999999999999999", "10.0000 Septillion")]
	public void LargeSumsAreNamedAndGoldIsCapped (string gold, string shown) {
		Launch ("coffersGold=" + gold);
		Example.RunTo (0.02);
		Assert.Equal (shown, Text ("CoffersCash"));
	}

	[Fact]
	public void JewelsAndUnitCountsAreClampedEachFrame () {
		Launch ("coffersGold=1000000000", "jewels=5000000", "bardCount=200000");
		Click ("hireBarbarian");
		Example.RunTo (0.02);
		// Jewels saved as 5,000,000 are shown at the 999,999 limit, and 200,000 bards at 100,000.
		Assert.Equal ("999,999", Text ("JewelCount"));
		Assert.Equal ("x100000", Text ("BardCount"));
	}
}
