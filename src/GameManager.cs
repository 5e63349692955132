/*
 * Runs an idle gold game on one Unity component. Each of nine hireable unit types pays its cached
 * earning into coffersGold on its own repeating timer, a tap button adds a small bonus, and gold
 * buys jewels that in turn buy one-time decorative items. Start loads every value from
 * PlayerPrefs, seeding defaults first, and builds the cost and earning labels. Each frame, Update
 * redraws totals, pays out timers, clamps counters, locks owned item buttons, schedules a periodic
 * save and checks achievements. Earnings are recomputed only by PreloadUISetting, so every hire
 * calls it after changing a count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Object whose AchievementsAndLeaderboardScript supplies the signedIn flag and receives the
	/// achievement calls made in CheckForAchis.
	/// </summary>
	public GameObject _GameManager;
	public GameObject volSlider;
	public GameObject fxSlider;
	public GameObject bottomTab;

	/// <summary>
	/// Records which of the two y positions FlipTab applied last. While false, the next FlipTab
	/// raises the tab to 160.
	/// </summary>
	bool tabUp = false;

	/// <summary>
	/// Found by name in Start; Update writes the formatted balances into the Text components of
	/// these objects every frame.
	/// </summary>
	GameObject coffersGoldGO;
	/// <summary>
	/// Second currency, bought with gold in BuyJewel or granted by AddJewel and spent in the item
	/// shop; CheckBoundaries caps it at 999,999.
	/// </summary>
	int jewels = 0;
	GameObject jewelsGO;


	/// <summary>
	/// Played at the camera position with volume fxLevel / 100, one for accepted actions and one
	/// for refused ones.
	/// </summary>
	public AudioClip buyPass;
	public AudioClip buyFail;

	/// <summary>
	/// Gold balance. The 250 here is replaced in Start by the saved string, which FirstPrefsCheck
	/// seeds as "250" on a first run.
	/// </summary>
	decimal coffersGold = 250;

	/// <summary>
	/// Base unit costs. Hire prices multiply these by the unit's tier, 1 for the bard up to 9 for
	/// the grand wizard. Per-tick earnings use the base value alone, so a bard earns Round(125 ×
	/// 0.2 × 0.24, 2) = 6 gold per tick.
	/// </summary>
	decimal bardCost = 125;
	decimal barbarianCost = 1000;
	decimal thiefCost = 3375;
	decimal archerCost = 8000;
	decimal knightCost = 15625;
	decimal mageCost = 27000;
	decimal druidCost = 42875;
	decimal paladinCost = 64000;
	decimal grandWizardCost = 91125;

	/// <summary>
	/// Gold price of one jewel in BuyJewel, also shown on the jewel cost label through DisplayCash.
	/// </summary>
	decimal jewelCost = 9999999999999m;

	/// <summary>
	/// Toggled by displayInstructions, which shows or hides instructionsPanel to match.
	/// </summary>
	public bool instructionsUp = false;
	public GameObject instructionsPanel;

	/// <summary>
	/// Percent levels, divided by 100 wherever they feed an AudioSource volume. Start overwrites
	/// both with the saved values.
	/// </summary>
	public float volumeLevel = 25;
	public float fxLevel = 50;

	/// <summary>
	/// Gate for savePlayerVals. While true, the next Update starts a save, and the coroutine holds
	/// it false for 300 seconds so only one save runs at a time.
	/// </summary>
	bool saveReady = true;

	//UI Control Variables
	int bardCount = 0;
	int barbarianCount = 0;
	int thiefCount = 0;
	int archerCount = 0;
	int knightCount = 0;
	int mageCount = 0;
	int druidCount = 0;
	int paladinCount = 0;
	int grandWizardCount = 0;

	/// <summary>
	/// Cached gold paid per timer tick for each unit type: the rounded per-unit earning times the
	/// count. These are set only in PreloadUISetting, so a count changed anywhere else pays at the
	/// old rate until that method runs again.
	/// </summary>
	decimal bardEarning = 0;
	decimal barbarianEarning = 0;
	decimal thiefEarning = 0;
	decimal archerEarning = 0;
	decimal knightEarning = 0;
	decimal mageEarning = 0;
	decimal druidEarning = 0;
	decimal paladinEarning = 0;
	decimal grandWizardEarning = 0;

	/// <summary>
	/// Label references looked up by name in PreloadUISetting for counts, per-tick earnings and
	/// next hire prices.
	/// </summary>
	Text bardCountDisplay;
	Text barbarianCountDisplay;
	Text thiefCountDisplay;
	Text archerCountDisplay;
	Text knightCountDisplay;
	Text mageCountDisplay;
	Text druidCountDisplay;
	Text paladinCountDisplay;
	Text grandWizardCountDisplay;

	Text bardEarningDisplay;
	Text barbarianEarningDisplay;
	Text thiefEarningDisplay;
	Text archerEarningDisplay;
	Text knightEarningDisplay;
	Text mageEarningDisplay;
	Text druidEarningDisplay;
	Text paladinEarningDisplay;
	Text grandWizardEarningDisplay;

	Text bardCostDisplay;
	Text barbarianCostDisplay;
	Text thiefCostDisplay;
	Text archerCostDisplay;
	Text knightCostDisplay;
	Text mageCostDisplay;
	Text druidCostDisplay;
	Text paladinCostDisplay;
	Text grandWizardCostDisplay;




	/// <summary>
	/// Cost labels and buy buttons of the jewel shop, looked up by name in PreloadUISetting.
	/// </summary>
	Text ThroneCostD;
	Text TreasureChestCostD;
	Text DiscoBallCostD;
	Text WenchOneCostD;
	Text WenchTwoCostD;
	Text CapeCostD;
	Text OrbCostD;
	Text SwordCostD;
	Text CrownCostD;
	Text JewelCostD;

	Button ThroneBuyB;
	Button TreasureChestBuyB;
	Button DiscoBallBuyB;
	Button WenchOneBuyB;
	Button WenchTwoBuyB;
	Button CapeBuyB;
	Button OrbBuyB;
	Button SwordBuyB;
	Button CrownBuyB;
	Button JewelBuyB;


	/// <summary>
	/// Jewel prices of the one-time shop items, checked and deducted by the matching Buy methods.
	/// </summary>
	int throneCost = 30;
	int treasureChestCost = 35;
	int discoBallCost = 100;
	int wenchOneCost = 25;
	int wenchTwoCost = 25;
	int capeCost = 5;
	int orbCost = 7;
	int swordCost = 10;
	int crownCost = 50;


	/// <summary>
	/// Ownership flags for the shop items, 0 or 1, loaded from PlayerPrefs. Any value above 0 shows
	/// the item's sprite and locks its buy button.
	/// </summary>
	int throne = 0;
	int treasureChest = 0;
	int discoBall = 0;
	int wenchOne = 0;
	int wenchTwo = 0;
	int cape = 0;
	int orb = 0;
	int sword = 0;
	int crown = 0;

	/// <summary>
	/// Sprites that UpdateBling activates while the matching shop item is owned.
	/// </summary>
	public GameObject spThrone;
	public GameObject spTreasureChest;
	public GameObject spDiscoBall;
	public GameObject spWenchOne;
	public GameObject spWenchTwo;
	public GameObject spCape;
	public GameObject spOrb;
	public GameObject spSword;
	public GameObject spCrown;



	//Timers For Collections 
	float taxTimer;
	/// <summary>
	/// Cooldown in seconds between accepted addTax clicks.
	/// </summary>
	float taxSpeed = 1.0f;

	/// <summary>
	/// Each unit type has a next-payout time in Time.time seconds and an interval in seconds. The
	/// interval is stored as decimal, cast to float for timer math, and printed unchanged in the
	/// earning label.
	/// </summary>
	float bardReady;
	decimal _bardSpeed = 0.24m;


	float barbarianReady;
	decimal _barbarianSpeed = 0.47m;


	float thiefReady;
	decimal _thiefSpeed = 0.95m;


	float archerReady;
	decimal _archerSpeed = 1.87m;


	float knightReady;
	decimal _knightSpeed = 3.75m;


	float mageReady;
	decimal _mageSpeed = 7.5m;


	float druidReady;
	decimal _druidSpeed = 15m;


	float paladinReady;
	decimal _paladinSpeed = 30m;


	float grandWizardReady;
	decimal _grandWizardSpeed = 60m;

	/// <summary>
	/// Slider objects that UpdateCoffers fills with each unit type's progress through its current
	/// interval; each is hidden while that type has no members.
	/// </summary>
	public GameObject bardProgBar;
	public GameObject barbarianProgBar;
	public GameObject thiefProgBar;
	public GameObject archerProgBar;
	public GameObject knightProgBar;
	public GameObject mageProgBar;
	public GameObject druidProgBar;
	public GameObject paladinProgBar;
	public GameObject grandWizardProgBar;

	// Achievement booleans
	private bool achi01TF;
	private bool achi02TF;
	private bool achi03TF;
	private bool achi04TF;
	private bool achi05TF;
	private bool achi06TF;
	private bool achi07TF;
	private bool achi08TF;
	private bool achi09TF;
	private bool achi10TF;
	private bool achi11TF;
	private bool achi12TF;
	private bool achi13TF;
	private bool achi14TF;
	private bool achi15TF;
	private bool achi16TF;
	private bool achi17TF;
	private bool achi18TF;
	private bool achi19TF;

	// Achievement strings
	private string achi01Str = "YOUR_ACHIEVEMENT_ID_01";
	private string achi02Str = "YOUR_ACHIEVEMENT_ID_02";
	private string achi03Str = "YOUR_ACHIEVEMENT_ID_03";
	private string achi04Str = "YOUR_ACHIEVEMENT_ID_04";
	private string achi05Str = "YOUR_ACHIEVEMENT_ID_05";
	private string achi06Str = "YOUR_ACHIEVEMENT_ID_06";
	private string achi07Str = "YOUR_ACHIEVEMENT_ID_07";
	private string achi08Str = "YOUR_ACHIEVEMENT_ID_08";
	private string achi09Str = "YOUR_ACHIEVEMENT_ID_09";
	private string achi10Str = "YOUR_ACHIEVEMENT_ID_10";
	private string achi11Str = "YOUR_ACHIEVEMENT_ID_11";
	private string achi12Str = "YOUR_ACHIEVEMENT_ID_12";
	private string achi13Str = "YOUR_ACHIEVEMENT_ID_13";
	private string achi14Str = "YOUR_ACHIEVEMENT_ID_14";
	private string achi15Str = "YOUR_ACHIEVEMENT_ID_15";
	private string achi16Str = "YOUR_ACHIEVEMENT_ID_16";
	private string achi17Str = "YOUR_ACHIEVEMENT_ID_17";
	private string achi18Str = "YOUR_ACHIEVEMENT_ID_18";
	private string achi19Str = "YOUR_ACHIEVEMENT_ID_19";


	// Use this for initialization
	void Start () {
		// Setting the tax timer to the current time lets the first addTax click succeed
		// immediately.
		taxTimer = Time.time;
	

		// The first payout of each type comes one full interval after startup; for the bard that
		// is Time.time + 0.24 seconds.
		bardReady = Time.time + (float)_bardSpeed;
		barbarianReady = Time.time + (float)_barbarianSpeed;
		thiefReady = Time.time + (float)_thiefSpeed;
		archerReady = Time.time + (float)_archerSpeed;
		knightReady = Time.time + (float)_knightSpeed;
		mageReady = Time.time + (float)_mageSpeed;
		druidReady = Time.time + (float)_druidSpeed;
		paladinReady = Time.time + (float)_paladinSpeed;
		grandWizardReady = Time.time + (float)_grandWizardSpeed;
		 
		// Update writes to these every frame, so objects with these exact names must exist in the
		// scene.
		coffersGoldGO = GameObject.Find ("CoffersCash");
		jewelsGO = GameObject.Find ("JewelCount");

		// Order matters: PreloadUISetting computes earnings and prices from the counts that
		// InitializePrefs loads.
		InitializePrefs ();
		PreloadUISetting ();

		// Background audio on the main camera; Update sets its volume from volumeLevel every
		// frame.
		Camera.main.GetComponent<AudioSource> ().Play ();
		// Sliders are set from the loaded levels, truncated to whole numbers.
		volSlider.GetComponent<Slider>().value = (int)volumeLevel;
		fxSlider.GetComponent<Slider>().value = (int)fxLevel;

		// Passing true makes every achievement condition false, so this call reports nothing.
		CheckForAchis(true);
	}

	// Update is called once per frame
	void Update () {
		// Labels are drawn before this frame's payouts and clamping, so they show the values left
		// at the end of the previous frame.
		coffersGoldGO.GetComponent<Text>().text = DisplayCash (coffersGold);
		jewelsGO.GetComponent<Text> ().text = DisplayCash (jewels);

		// Payouts run before CheckBoundaries, so a payout that pushes gold over its cap is clamped
		// in the same frame.
		UpdateBling ();
		UpdateCoffers ();
		CheckBoundaries ();
		DisableBlingButtons ();

		// The first frame starts a save at once; after that, one save starts every 300 seconds.
		if (saveReady) {
			StartCoroutine("savePlayerVals");
		}

		//Settings
		Camera.main.GetComponent<AudioSource> ().volume = volumeLevel / 100;

		// Checked every frame. Each achievement is sent at most once per session because its flag
		// is kept in memory only.
		CheckForAchis (false);
	}

	/// <summary>
	/// Started by name from Update. It writes gold and jewels, flushes all PlayerPrefs with Save,
	/// and then waits 300 seconds before reopening the gate.
	/// </summary>
	IEnumerator savePlayerVals() {
		saveReady = false;
		PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
		PlayerPrefs.SetInt ("jewels", jewels);
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (300);
		saveReady = true;
	}

	/// <summary>
	/// Toggles bottomTab between two fixed local y positions and keeps x and z. From the lowered
	/// state it rises to 160; from the raised state it drops to -230.0945.
	/// </summary>
	public void FlipTab() {
		if (tabUp) {
			bottomTab.transform.localPosition = new Vector3(bottomTab.transform.localPosition.x, -230.0945f, bottomTab.transform.localPosition.z);
		} else {
			bottomTab.transform.localPosition = new Vector3(bottomTab.transform.localPosition.x, 160, bottomTab.transform.localPosition.z);
		}
		tabUp = !tabUp;
	}

	/// <summary>
	/// Slider callback. It stores the level and writes it truncated to an int without calling Save,
	/// so the value reaches disk with the next Save call. The music volume follows from the next
	/// Update.
	/// </summary>
	public void AdjustVolume(float sliderVol) {
		volumeLevel = sliderVol;
		PlayerPrefs.SetInt ("volumeLevel", (int)volumeLevel);
	}

	/// <summary>
	/// Same as AdjustVolume, for effect sounds; each PlayClipAtPoint call reads this level.
	/// </summary>
	public void AdjustFX(float sliderVol) {
		fxLevel = sliderVol;
		PlayerPrefs.SetInt ("fxLevel", (int)fxLevel);
	}

	/// <summary>
	/// FirstPrefsCheck must run first. It guarantees every key exists, so decimal.Parse always
	/// receives a stored value for coffersGold.
	/// </summary>
	void InitializePrefs() {
		FirstPrefsCheck ();

		// Gold is kept as a string because PlayerPrefs stores only int, float and string;
		// decimal.ToString here and in the save paths produces the text parsed back.
		coffersGold = decimal.Parse (PlayerPrefs.GetString ("coffersGold"));
		jewels = PlayerPrefs.GetInt ("jewels");
		volumeLevel = PlayerPrefs.GetInt ("volumeLevel");
		fxLevel = PlayerPrefs.GetInt ("fxLevel");

		bardCount = PlayerPrefs.GetInt ("bardCount");
		barbarianCount = PlayerPrefs.GetInt ("barbarianCount");
		thiefCount = PlayerPrefs.GetInt ("thiefCount");
		archerCount = PlayerPrefs.GetInt ("archerCount");
		knightCount = PlayerPrefs.GetInt ("knightCount");
		mageCount = PlayerPrefs.GetInt ("mageCount");
		druidCount = PlayerPrefs.GetInt ("druidCount");
		paladinCount = PlayerPrefs.GetInt ("paladinCount");
		grandWizardCount = PlayerPrefs.GetInt ("grandWizardCount");

		throne = PlayerPrefs.GetInt ("throne");
		treasureChest = PlayerPrefs.GetInt ("treasureChest");
		discoBall = PlayerPrefs.GetInt ("discoBall");
		wenchOne = PlayerPrefs.GetInt ("wenchOne");
		wenchTwo = PlayerPrefs.GetInt ("wenchTwo");
		cape = PlayerPrefs.GetInt ("cape");
		orb = PlayerPrefs.GetInt ("orb");
		sword = PlayerPrefs.GetInt ("sword");
		crown = PlayerPrefs.GetInt ("crown");
	}

	/// <summary>
	/// Seeds a default for each key that has never been written: 250 gold, volume 25, effects 50,
	/// and zero for jewels, unit counts and shop items. Existing keys are left untouched, and
	/// nothing is flushed with Save here.
	/// </summary>
	void FirstPrefsCheck() {
		if (!PlayerPrefs.HasKey ("coffersGold")) {
			PlayerPrefs.SetString("coffersGold", "250");
		}
		if (!PlayerPrefs.HasKey ("jewels")) {
			PlayerPrefs.SetInt ("jewels", 0);
		}
		if (!PlayerPrefs.HasKey ("volumeLevel")) {
			PlayerPrefs.SetInt ("volumeLevel", 25);
		}
		if (!PlayerPrefs.HasKey ("fxLevel")) {
			PlayerPrefs.SetInt ("fxLevel", 50);
		}
		if (!PlayerPrefs.HasKey ("bardCount")) {
			PlayerPrefs.SetInt ("bardCount", 0);
		}
		if (!PlayerPrefs.HasKey ("barbarianCount")) {
			PlayerPrefs.SetInt ("barbarianCount", 0);
		}
		if (!PlayerPrefs.HasKey ("thiefCount")) {
			PlayerPrefs.SetInt ("thiefCount", 0);
		}
		if (!PlayerPrefs.HasKey ("archerCount")) {
			PlayerPrefs.SetInt ("archerCount", 0);
		}
		if (!PlayerPrefs.HasKey ("knightCount")) {
			PlayerPrefs.SetInt ("knightCount", 0);
		}
		if (!PlayerPrefs.HasKey ("mageCount")) {
			PlayerPrefs.SetInt ("mageCount", 0);
		}
		if (!PlayerPrefs.HasKey ("druidCount")) {
			PlayerPrefs.SetInt ("druidCount", 0);
		}
		if (!PlayerPrefs.HasKey ("paladinCount")) {
			PlayerPrefs.SetInt ("paladinCount", 0);
		}
		if (!PlayerPrefs.HasKey ("grandWizardCount")) {
			PlayerPrefs.SetInt ("grandWizardCount", 0);
		}

		if (!PlayerPrefs.HasKey ("throne")) {
			PlayerPrefs.SetInt ("throne", 0);
		}
		if (!PlayerPrefs.HasKey ("treasureChest")) {
			PlayerPrefs.SetInt ("treasureChest", 0);
		}
		if (!PlayerPrefs.HasKey ("discoBall")) {
			PlayerPrefs.SetInt ("discoBall", 0);
		}
		if (!PlayerPrefs.HasKey ("wenchOne")) {
			PlayerPrefs.SetInt ("wenchOne", 0);
		}
		if (!PlayerPrefs.HasKey ("wenchTwo")) {
			PlayerPrefs.SetInt ("wenchTwo", 0);
		}
		if (!PlayerPrefs.HasKey ("cape")) {
			PlayerPrefs.SetInt ("cape", 0);
		}
		if (!PlayerPrefs.HasKey ("orb")) {
			PlayerPrefs.SetInt ("orb", 0);
		}
		if (!PlayerPrefs.HasKey ("sword")) {
			PlayerPrefs.SetInt ("sword", 0);
		}
		if (!PlayerPrefs.HasKey ("crown")) {
			PlayerPrefs.SetInt ("crown", 0);
		}
	}



	/// <summary>
	/// Shows each shop sprite while its item is owned and hides it otherwise. It runs every frame,
	/// so items loaded as owned appear on the first frame.
	/// </summary>
	void UpdateBling() {
		if (throne > 0) {
			spThrone.SetActive (true);
		} else {
			spThrone.SetActive (false);
		}

		if (treasureChest > 0) {
			spTreasureChest.SetActive (true);
		} else {
			spTreasureChest.SetActive (false);
		}

		if (cape > 0) {
			spCape.SetActive (true);
		} else {
			spCape.SetActive (false);
		}

		if (orb > 0) {
			spOrb.SetActive (true);
		} else {
			spOrb.SetActive (false);
		}

		if (sword > 0) {
			spSword.SetActive (true);
		} else {
			spSword.SetActive (false);
		}

		if (crown > 0) {
			spCrown.SetActive (true);
		} else {
			spCrown.SetActive (false);
		}

		if (wenchOne > 0) {
			spWenchOne.SetActive (true);
		} else {
			spWenchOne.SetActive (false);
		}

		if (wenchTwo > 0) {
			spWenchTwo.SetActive (true);
		} else {
			spWenchTwo.SetActive (false);
		}

		if (discoBall > 0) {
			spDiscoBall.SetActive (true);
		} else {
			spDiscoBall.SetActive (false);
		}

	}


	/// <summary>
	/// Looks up the cost, earning and count labels and the shop buttons by name, then fills them.
	/// It is called from Start and after every hire, so each call repeats the GameObject.Find
	/// lookups. It is also the only place that recomputes the per-tick earning fields.
	/// </summary>
	void PreloadUISetting() {

		// Jewel Shop Cost Displays
		ThroneCostD = GameObject.Find ("ThroneCost").GetComponent<Text> ();
		// N0 prints whole numbers with group separators.
		ThroneCostD.text = throneCost.ToString ("N0");

		TreasureChestCostD = GameObject.Find ("TreasureChestCost").GetComponent<Text> ();
		TreasureChestCostD.text = treasureChestCost.ToString ("N0");

		DiscoBallCostD = GameObject.Find ("DiscoBallCost").GetComponent<Text> ();
		DiscoBallCostD.text = discoBallCost.ToString ("N0");

		WenchOneCostD = GameObject.Find ("Wench1Cost").GetComponent<Text> ();
		WenchOneCostD.text = wenchOneCost.ToString ("N0");

		WenchTwoCostD = GameObject.Find ("Wench2Cost").GetComponent<Text> ();
		WenchTwoCostD.text = wenchTwoCost.ToString ("N0");

		CapeCostD = GameObject.Find ("CapeCost").GetComponent<Text> ();
		CapeCostD.text = capeCost.ToString ("N0");

		OrbCostD = GameObject.Find ("OrbCost").GetComponent<Text> ();
		OrbCostD.text = orbCost.ToString ("N0");

		SwordCostD = GameObject.Find ("SwordCost").GetComponent<Text> ();
		SwordCostD.text = swordCost.ToString ("N0");

		CrownCostD = GameObject.Find ("CrownCost").GetComponent<Text> ();
		CrownCostD.text = crownCost.ToString ("N0");

		// The jewel price goes through DisplayCash; at about ten trillion it takes the Trillion
		// wording.
		JewelCostD = GameObject.Find ("BJewelCost").GetComponent<Text> ();
		JewelCostD.text = DisplayCash (jewelCost);

		// Kept for DisableBlingButtons, which locks each button once its item is owned.
		ThroneBuyB = GameObject.Find ("ThroneBuy").GetComponent<Button> ();
		TreasureChestBuyB = GameObject.Find ("TreasureChestBuy").GetComponent<Button> ();
		DiscoBallBuyB = GameObject.Find ("DiscoBallBuy").GetComponent<Button> ();
		WenchOneBuyB = GameObject.Find ("Wench1Buy").GetComponent<Button> ();
		WenchTwoBuyB = GameObject.Find ("Wench2Buy").GetComponent<Button> ();
		CapeBuyB = GameObject.Find ("CapeBuy").GetComponent<Button> ();
		OrbBuyB = GameObject.Find ("OrbBuy").GetComponent<Button> ();
		SwordBuyB = GameObject.Find ("SwordBuy").GetComponent<Button> ();
		CrownBuyB = GameObject.Find ("CrownBuy").GetComponent<Button> ();

		//Collection Earnings
		bardCountDisplay = GameObject.Find ("BardCount").GetComponent<Text> ();
		bardCountDisplay.text = "x" + bardCount;
		// Per-tick earning is base cost × 0.2 × interval, rounded to two decimals, times count.
		// With 3 bards: Round(125 × 0.2 × 0.24, 2) = 6.00, and 6.00 × 3 = 18.
		bardEarning = decimal.Round(bardCost * .2m * _bardSpeed, 2) * bardCount;

		bardEarningDisplay = GameObject.Find ("BardEarning").GetComponent<Text> ();
		// Produces text such as "18 / 0.24sec"; DisplayCash rounds to whole gold below a trillion.
		bardEarningDisplay.text = DisplayCash (bardEarning) + " / " + _bardSpeed + "sec"; 
		bardCostDisplay = GameObject.Find ("BardCost").GetComponent<Text> ();
		// Next hire price, the same expression hireBard charges: 125 + 125 × count. With 2 bards
		// owned it is 375.
		bardCostDisplay.text = (bardCost + decimal.Truncate (bardCost * bardCount)).ToString ("N0");


		barbarianCountDisplay = GameObject.Find ("BarbarianCount").GetComponent<Text> ();
		barbarianCountDisplay.text = "x" + barbarianCount;
		barbarianEarning = decimal.Round(barbarianCost * .2m * _barbarianSpeed, 2) * barbarianCount;

		barbarianEarningDisplay = GameObject.Find("BarbarianEarning").GetComponent<Text> ();
		barbarianEarningDisplay.text = DisplayCash(barbarianEarning) + " / " + _barbarianSpeed + "sec"; 
		barbarianCostDisplay = GameObject.Find ("BarbarianCost").GetComponent<Text> ();
		// Barbarian prices use tier 2: 2000 + 2000 × count, so 4,000 with one owned. Each later
		// tier uses its own multiplier up to 9, and each label must match the expression in its
		// hire method.
		barbarianCostDisplay.text = ((barbarianCost * 2) + decimal.Truncate ((barbarianCost * 2) * barbarianCount)).ToString ("N0");


		thiefCountDisplay = GameObject.Find ("ThiefCount").GetComponent<Text> ();
		thiefCountDisplay.text = "x" + thiefCount;
		// 3375 × 0.2 × 0.95 = 641.25 per thief. Round keeps both decimals, so payouts add 641.25
		// while the label shows 641.
		thiefEarning = decimal.Round(thiefCost * .2m * _thiefSpeed, 2) * thiefCount;

		thiefEarningDisplay = GameObject.Find ("ThiefEarning").GetComponent<Text> ();
		thiefEarningDisplay.text = DisplayCash (thiefEarning) + " / " + _thiefSpeed + "sec"; 
		thiefCostDisplay = GameObject.Find ("ThiefCost").GetComponent<Text> ();
		thiefCostDisplay.text = ((thiefCost * 3) + decimal.Truncate ((thiefCost * 3) * thiefCount)).ToString ("N0");

		archerCountDisplay = GameObject.Find ("ArcherCount").GetComponent<Text> ();
		archerCountDisplay.text = "x" + archerCount;
		archerEarning = decimal.Round(archerCost * .2m * _archerSpeed, 2) * archerCount;

		archerEarningDisplay = GameObject.Find ("ArcherEarning").GetComponent<Text> ();
		archerEarningDisplay.text = DisplayCash(archerEarning) + " / " + _archerSpeed + "sec"; 
		archerCostDisplay = GameObject.Find ("ArcherCost").GetComponent<Text> ();
		archerCostDisplay.text = ((archerCost * 4) + decimal.Truncate ((archerCost * 4) * archerCount)).ToString ("N0");


		knightCountDisplay = GameObject.Find ("KnightCount").GetComponent<Text> ();
		knightCountDisplay.text = "x" + knightCount;
		knightEarning = decimal.Round(knightCost * .2m * _knightSpeed, 2) * knightCount;

		knightEarningDisplay = GameObject.Find ("KnightEarning").GetComponent<Text> ();
		knightEarningDisplay.text = DisplayCash(knightEarning) + " / " + _knightSpeed + "sec"; 
		knightCostDisplay = GameObject.Find ("KnightCost").GetComponent<Text> ();
		knightCostDisplay.text = ((knightCost * 5) + decimal.Truncate ((knightCost * 5) * knightCount)).ToString ("N0");


		mageCountDisplay = GameObject.Find ("MageCount").GetComponent<Text> ();
		mageCountDisplay.text = "x" + mageCount;
		mageEarning = decimal.Round(mageCost * .2m * _mageSpeed, 2) * mageCount;

		mageEarningDisplay = GameObject.Find ("MageEarning").GetComponent<Text> ();
		mageEarningDisplay.text = DisplayCash(mageEarning) + " / " + _mageSpeed + "sec"; 
		mageCostDisplay = GameObject.Find ("MageCost").GetComponent<Text> ();
		mageCostDisplay.text = ((mageCost * 6) + decimal.Truncate ((mageCost * 6) * mageCount)).ToString ("N0");


		druidCountDisplay = GameObject.Find ("DruidCount").GetComponent<Text> ();
		druidCountDisplay.text = "x" + druidCount;
		druidEarning = decimal.Round(druidCost * .2m * _druidSpeed, 2) * druidCount;

		druidEarningDisplay = GameObject.Find ("DruidEarning").GetComponent<Text> ();
		druidEarningDisplay.text = DisplayCash(druidEarning) + " / " + _druidSpeed + "sec"; 
		druidCostDisplay = GameObject.Find ("DruidCost").GetComponent<Text> ();
		druidCostDisplay.text = ((druidCost * 7) + decimal.Truncate ((druidCost * 7) * druidCount)).ToString ("N0");


		paladinCountDisplay = GameObject.Find ("PaladinCount").GetComponent<Text> ();
		paladinCountDisplay.text = "x" + paladinCount;
		paladinEarning = decimal.Round(paladinCost * .2m * _paladinSpeed, 2) * paladinCount;

		paladinEarningDisplay = GameObject.Find ("PaladinEarning").GetComponent<Text> ();
		paladinEarningDisplay.text = DisplayCash(paladinEarning) + " / " + _paladinSpeed + "sec"; 
		paladinCostDisplay = GameObject.Find ("PaladinCost").GetComponent<Text> ();
		paladinCostDisplay.text = ((paladinCost * 8) + decimal.Truncate ((paladinCost * 8) * paladinCount)).ToString ("N0");

		grandWizardCountDisplay = GameObject.Find ("GrandWizardCount").GetComponent<Text> ();
		grandWizardCountDisplay.text = "x" + grandWizardCount;
		grandWizardEarning = decimal.Round(grandWizardCost * .2m * _grandWizardSpeed, 2) * grandWizardCount;

		grandWizardEarningDisplay = GameObject.Find ("GrandWizardEarning").GetComponent<Text> ();
		grandWizardEarningDisplay.text = DisplayCash(grandWizardEarning) + " / " + _grandWizardSpeed + "sec"; 
		grandWizardCostDisplay = GameObject.Find ("GrandWizardCost").GetComponent<Text> ();
		// The first grand wizard costs 91125 × 9 = 820,125.
		grandWizardCostDisplay.text = ((grandWizardCost * 9) + decimal.Truncate ((grandWizardCost * 9) * grandWizardCount)).ToString ("N0");
	}

	/// <summary>
	/// Clamps gold to just under 1e25, which is inside the Septillion range of DisplayCash. It
	/// clamps jewels to 999,999 and each unit count to 100,000, the same caps the hire and jewel
	/// purchase methods check.
	/// </summary>
	void CheckBoundaries() {
		if (coffersGold > 9999999999999999999999999m) {
			coffersGold = 9999999999999999999999999m;
		}

		if (jewels > 999999) {
			jewels = 999999;
		}

		if(bardCount > 100000){
			bardCount = 100000;
		}
		if(barbarianCount > 100000){
			barbarianCount = 100000;
		}
		if(thiefCount > 100000){
			thiefCount = 100000;
		}
		if(archerCount > 100000){
			archerCount = 100000;
		}
		if(knightCount > 100000){
			knightCount = 100000;
		}
		if(mageCount > 100000){
			mageCount = 100000;
		}
		if(druidCount > 100000){
			druidCount = 100000;
		}
		if(paladinCount > 100000){
			paladinCount = 100000;
		}
		if(grandWizardCount > 100000){
			grandWizardCount = 100000;
		}
	}

	/// <summary>
	/// Formats a gold amount for labels. Below one trillion it prints whole numbers with group
	/// separators. Above that it divides by the scale and prints four decimals with a word, so
	/// 2,500,000,000,000 becomes "2.5000 Trillion". Each step is a factor of 1000 up to Septillion.
	/// An amount of 1e27 or more matches no branch and returns the empty string; gold is clamped
	/// well below that.
	/// </summary>
	string DisplayCash(decimal cashIn) {

		string cashOut = string.Empty;

		// Negative amounts also take this branch and print with a minus sign.
		if (cashIn < 1000000000000) {
			cashOut = cashIn.ToString ("N0");
		} else if (cashIn >= 1000000000000 && cashIn < 1000000000000000) {
			cashIn = cashIn / 1000000000000;
			cashOut = cashIn.ToString ("N4") + " Trillion";
		} else if (cashIn >= 1000000000000000 && cashIn < 1000000000000000000) {
			cashIn = cashIn / 1000000000000000;
			cashOut = cashIn.ToString ("N4") + " Quadrillion";
		} else if (cashIn >= 1000000000000000000 && cashIn < 1000000000000000000000m) {
			cashIn = cashIn / 1000000000000000000;
			cashOut = cashIn.ToString ("N4") + " Quintillion";
		} else if (cashIn >= 1000000000000000000000m && cashIn < 1000000000000000000000000m) {
			cashIn = cashIn / 1000000000000000000000m;
			cashOut = cashIn.ToString ("N4") + " Sextillion";
		} else if (cashIn >= 1000000000000000000000000m && cashIn < 1000000000000000000000000000m) {
			cashIn = cashIn / 1000000000000000000000000m;
			cashOut = cashIn.ToString ("N4") + " Septillion";
		}

		return cashOut;
	}

	/// <summary>
	/// Drives the timed income. For each unit type with at least one member it shows a progress
	/// slider for the time elapsed in the current interval. Then, for every type, once Time.time
	/// reaches the ready time, the timer moves forward by one interval and the cached earning is
	/// added.
	/// </summary>
	void UpdateCoffers() {

		// Progress Bar UI
		if (bardCount >= 1) {
			bardProgBar.SetActive (true);
			// Fraction of the interval elapsed: with the bard interval of 0.24 s and 0.06 s left,
			// 1 - 0.06 / 0.24 = 0.75.
			bardProgBar.GetComponent<Slider> ().value = 1 - (bardReady - Time.time) / (float)_bardSpeed;
		} else {
			bardProgBar.SetActive (false);
		}

		if (barbarianCount >= 1) {
			barbarianProgBar.SetActive (true);
			barbarianProgBar.GetComponent<Slider> ().value = 1 - (barbarianReady - Time.time) / (float)_barbarianSpeed;
		} else {
			barbarianProgBar.SetActive (false);
		}

		if (thiefCount >= 1) {
			thiefProgBar.SetActive (true);
			thiefProgBar.GetComponent<Slider> ().value = 1 - (thiefReady - Time.time) / (float)_thiefSpeed;
		} else {
			thiefProgBar.SetActive (false);
			}

		if (archerCount >= 1) {
			archerProgBar.SetActive (true);
			archerProgBar.GetComponent<Slider> ().value = 1 - (archerReady - Time.time) / (float)_archerSpeed;
		} else {
			archerProgBar.SetActive (false);
			}

		if (knightCount >= 1) {
			knightProgBar.SetActive (true);
			knightProgBar.GetComponent<Slider> ().value = 1 - (knightReady - Time.time) / (float)_knightSpeed;
		} else {
			knightProgBar.SetActive (false);
			}

		if (mageCount >= 1) {
			mageProgBar.SetActive (true);
			mageProgBar.GetComponent<Slider> ().value = 1 - (mageReady - Time.time) / (float)_mageSpeed;
		} else {
			mageProgBar.SetActive (false);
			}

		if (druidCount >= 1) {
			druidProgBar.SetActive (true);
			druidProgBar.GetComponent<Slider> ().value = 1 - (druidReady - Time.time) / (float)_druidSpeed;
		} else {
			druidProgBar.SetActive (false);
			}

		if (paladinCount >= 1) {
			paladinProgBar.SetActive (true);
			paladinProgBar.GetComponent<Slider> ().value = 1 - (paladinReady - Time.time) / (float)_paladinSpeed;
		} else {
			paladinProgBar.SetActive (false);
			}

		if (grandWizardCount >= 1) {
			grandWizardProgBar.SetActive (true);
			grandWizardProgBar.GetComponent<Slider> ().value = 1 - (grandWizardReady - Time.time) / (float)_grandWizardSpeed;
		} else {
			grandWizardProgBar.SetActive (false);
			}

		// Earnings added to Coffers
		if (Time.time >= bardReady) {
			bardReady += (float)_bardSpeed;
			coffersGold += bardEarning;
		}

		if (Time.time >= barbarianReady) {
			barbarianReady += (float)_barbarianSpeed;
			coffersGold += barbarianEarning;
		}

		if (Time.time >= thiefReady) {
			thiefReady += (float)_thiefSpeed;
			coffersGold += thiefEarning;
		}

		if (Time.time >= archerReady) {
			archerReady += (float)_archerSpeed;
			coffersGold += archerEarning;
		}

		if (Time.time >= knightReady) {
			knightReady += (float)_knightSpeed;
			coffersGold += knightEarning;
		}

		if (Time.time >= mageReady) {
			mageReady += (float)_mageSpeed;
			coffersGold += mageEarning;
		}

		if (Time.time >= druidReady) {
			druidReady += (float)_druidSpeed;
			coffersGold += druidEarning;
		}

		if (Time.time >= paladinReady) {
			paladinReady += (float)_paladinSpeed;
			coffersGold += paladinEarning;
		}

		if (Time.time >= grandWizardReady) {
			grandWizardReady += (float)_grandWizardSpeed;
			coffersGold += grandWizardEarning;
		}

		// Gold and jewels are written every frame but not flushed; savePlayerVals and the purchase
		// methods call Save.
		PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
		PlayerPrefs.SetInt ("jewels", jewels);

 		}

	/// <summary>
	/// Locks the buy button of each owned shop item. No code in this class sets interactable back
	/// to true, so a locked button stays locked.
	/// </summary>
	void DisableBlingButtons() {
		if (throne > 0) {
			ThroneBuyB.interactable = false;
		}
		if (treasureChest > 0) {
			TreasureChestBuyB.interactable = false;
		}
		if (discoBall > 0) {
			DiscoBallBuyB.interactable = false;
		}
		if (wenchOne > 0) {
			WenchOneBuyB.interactable = false;
		}
		if (wenchTwo > 0) {
			WenchTwoBuyB.interactable = false;
		}
		if (cape > 0) {
			CapeBuyB.interactable = false;
		}
		if (orb > 0) {
			OrbBuyB.interactable = false;
		}
		if (sword > 0) {
			SwordBuyB.interactable = false;
		}
		if (crown > 0) {
			CrownBuyB.interactable = false;
		}
	}

	/// <summary>
	/// Shows the instructions panel when hidden and hides it when shown.
	/// </summary>
	public void displayInstructions() {
		instructionsUp = !instructionsUp;
		instructionsPanel.SetActive (instructionsUp);
	}

	/// <summary>
	/// Tap bonus limited by taxSpeed. An accepted click adds 1% of the summed per-tick earnings and
	/// restarts the one-second cooldown; with only 3 bards that adds 18 × 0.01 = 0.18 gold. A click
	/// during the cooldown only plays the failure sound. The new balance is written but not
	/// flushed.
	/// </summary>
	public void addTax() {
		if (Time.time >= taxTimer) {
			taxTimer = Time.time + taxSpeed;

			coffersGold = coffersGold + (bardEarning + barbarianEarning + thiefEarning + archerEarning + knightEarning + mageEarning + druidEarning + paladinEarning + grandWizardEarning) * .01m;
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString ());

			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Price rises linearly with the count owned: 125 + Truncate(125 × count). The check and the
	/// deduction use the same expression, and the cap of 100,000 matches CheckBoundaries. On
	/// success the purchase is saved and flushed at once.
	/// </summary>
	public void hireBard() {
		if (coffersGold >= bardCost + decimal.Truncate (bardCost * bardCount) && bardCount < 100000) {
			coffersGold -= bardCost + decimal.Truncate (bardCost * bardCount);
			bardCount++;
			// Must run after the increment so the new count enters bardEarning and the next price
			// label.
			PreloadUISetting ();
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
			PlayerPrefs.SetInt ("bardCount", bardCount);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Same flow as hireBard with tier multiplier 2: the first barbarian costs 2,000 and the second
	/// 4,000.
	/// </summary>
	public void hireBarbarian() {
		if (coffersGold >= (barbarianCost * 2) + decimal.Truncate ((barbarianCost * 2) * barbarianCount) && barbarianCount < 100000) {
			coffersGold -= (barbarianCost * 2) + decimal.Truncate ((barbarianCost * 2) * barbarianCount);
			barbarianCount++;
			PreloadUISetting ();
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
			PlayerPrefs.SetInt ("barbarianCount", barbarianCount);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Tier multiplier 3: the first thief costs 10,125, and each one owned adds another 10,125.
	/// </summary>
	public void hireThief() {
		if (coffersGold >= (thiefCost * 3) + decimal.Truncate ((thiefCost * 3) * thiefCount) && thiefCount < 100000) {
			coffersGold -= (thiefCost * 3) + decimal.Truncate ((thiefCost * 3) * thiefCount);
			thiefCount++;
			PreloadUISetting ();
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
			PlayerPrefs.SetInt ("thiefCount", thiefCount);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Tier multiplier 4: the first archer costs 32,000.
	/// </summary>
	public void hireArcher() {
		if (coffersGold >= (archerCost * 4) + decimal.Truncate ((archerCost * 4) * archerCount) && archerCount < 100000) {
			coffersGold -= (archerCost * 4) + decimal.Truncate ((archerCost * 4) * archerCount);
			archerCount++;
			PreloadUISetting ();
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
			PlayerPrefs.SetInt ("archerCount", archerCount);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Tier multiplier 5: the first knight costs 78,125.
	/// </summary>
	public void hireKnight() {
		if (coffersGold >= (knightCost * 5) + decimal.Truncate ((knightCost * 5) * knightCount) && knightCount < 100000) {
			coffersGold -= (knightCost * 5) + decimal.Truncate ((knightCost * 5) * knightCount);
			knightCount++;
			PreloadUISetting ();
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
			PlayerPrefs.SetInt ("knightCount", knightCount);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Tier multiplier 6: the first mage costs 162,000.
	/// </summary>
	public void hireMage() {
		if (coffersGold >= (mageCost * 6) + decimal.Truncate ((mageCost * 6) * mageCount) && mageCount < 100000) {
			coffersGold -= (mageCost * 6) + decimal.Truncate ((mageCost * 6) * mageCount);
			mageCount++;
			PreloadUISetting ();
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
			PlayerPrefs.SetInt ("mageCount", mageCount);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Tier multiplier 7: the first druid costs 300,125.
	/// </summary>
	public void hireDruid() {
		if (coffersGold >= (druidCost * 7) + decimal.Truncate ((druidCost * 7) * druidCount) && druidCount < 100000) {
			coffersGold -= (druidCost * 7) + decimal.Truncate ((druidCost * 7) * druidCount);
			druidCount++;
			PreloadUISetting ();
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
			PlayerPrefs.SetInt ("druidCount", druidCount);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Tier multiplier 8: the first paladin costs 512,000.
	/// </summary>
	public void hirePaladin() {
		if (coffersGold >= (paladinCost * 8) + decimal.Truncate ((paladinCost * 8) * paladinCount) && paladinCount < 100000) {
			coffersGold -= (paladinCost * 8) + decimal.Truncate ((paladinCost * 8) * paladinCount);
			paladinCount++;
			PreloadUISetting ();
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
			PlayerPrefs.SetInt ("paladinCount", paladinCount);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Tier multiplier 9: the first grand wizard costs 820,125 and the second 1,640,250.
	/// </summary>
	public void hireGrandWizard() {
		if (coffersGold >= (grandWizardCost * 9) + decimal.Truncate ((grandWizardCost * 9) * grandWizardCount) && grandWizardCount < 100000) {
			coffersGold -= (grandWizardCost * 9) + decimal.Truncate ((grandWizardCost * 9) * grandWizardCount);
			grandWizardCount++;
			PreloadUISetting ();
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
			PlayerPrefs.SetInt ("grandWizardCount", grandWizardCount);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// One-time jewel purchase, allowed only while the item is unowned and affordable. It sets the
	/// flag to 1 and saves at once; UpdateBling and DisableBlingButtons pick the flag up on the
	/// next frame.
	/// </summary>
	public void BuyThrone() {
		if (throne == 0 && jewels >= throneCost) {
			jewels -= throneCost;
			throne = 1;
			PlayerPrefs.SetInt ("jewels", jewels);
			PlayerPrefs.SetInt ("throne", throne);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Same one-time pattern as BuyThrone, at 35 jewels.
	/// </summary>
	public void BuyTreasureChest() {
		if (treasureChest == 0 && jewels >= treasureChestCost) {
			jewels -= treasureChestCost;
			treasureChest = 1;
			PlayerPrefs.SetInt ("jewels", jewels);
			PlayerPrefs.SetInt ("treasureChest", treasureChest);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Same one-time pattern, at 5 jewels.
	/// </summary>
	public void BuyCape() {
		if (cape == 0 && jewels >= capeCost) {
			jewels -= capeCost;
			cape = 1;
			PlayerPrefs.SetInt ("jewels", jewels);
			PlayerPrefs.SetInt ("cape", cape);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Same one-time pattern, at 7 jewels.
	/// </summary>
	public void BuyOrb() {
		if (orb == 0 && jewels >= orbCost) {
			jewels -= orbCost;
			orb = 1;
			PlayerPrefs.SetInt ("jewels", jewels);
			PlayerPrefs.SetInt ("orb", orb);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Same one-time pattern, at 10 jewels.
	/// </summary>
	public void BuySword() {
		if (sword == 0 && jewels >= swordCost) {
			jewels -= swordCost;
			sword = 1;
			PlayerPrefs.SetInt ("jewels", jewels);
			PlayerPrefs.SetInt ("sword", sword);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Same one-time pattern, at 50 jewels.
	/// </summary>
	public void BuyCrown() {
		if (crown == 0 && jewels >= crownCost) {
			jewels -= crownCost;
			crown = 1;
			PlayerPrefs.SetInt ("jewels", jewels);
			PlayerPrefs.SetInt ("crown", crown);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Same one-time pattern, at 25 jewels.
	/// </summary>
	public void BuyWenchOne() {
		if (wenchOne == 0 && jewels >= wenchOneCost) {
			jewels -= wenchOneCost;
			wenchOne = 1;
			PlayerPrefs.SetInt ("jewels", jewels);
			PlayerPrefs.SetInt ("wenchOne", wenchOne);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Same one-time pattern, at 25 jewels, independent of BuyWenchOne.
	/// </summary>
	public void BuyWenchTwo() {
		if (wenchTwo == 0 && jewels >= wenchTwoCost) {
			jewels -= wenchTwoCost;
			wenchTwo = 1;
			PlayerPrefs.SetInt ("jewels", jewels);
			PlayerPrefs.SetInt ("wenchTwo", wenchTwo);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Same one-time pattern, at 100 jewels.
	/// </summary>
	public void BuyDiscoBall() {
		if (discoBall == 0 && jewels >= discoBallCost) {
			jewels -= discoBallCost;
			discoBall = 1;
			PlayerPrefs.SetInt ("jewels", jewels);
			PlayerPrefs.SetInt ("discoBall", discoBall);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Trades jewelCost gold for one jewel while the count is below the 999,999 cap; gold and
	/// jewels are saved together.
	/// </summary>
	public void BuyJewel() {
		if (coffersGold >= jewelCost && jewels < 999999) {
			coffersGold -= jewelCost;
			jewels++;
			PlayerPrefs.SetString ("coffersGold", coffersGold.ToString());
			PlayerPrefs.SetInt ("jewels", jewels);
			PlayerPrefs.Save ();
			AudioSource.PlayClipAtPoint (buyPass, Camera.main.transform.position, (fxLevel / 100));
		} else {
			AudioSource.PlayClipAtPoint (buyFail, Camera.main.transform.position, (fxLevel / 100));
		}
	}

	/// <summary>
	/// Adds a jewel with no gold cost and no cap check here. CheckBoundaries clamps the in-memory
	/// count back to 999,999 on the next frame.
	/// </summary>
	public void AddJewel() {
		jewels++;
		PlayerPrefs.SetInt ("jewels", jewels);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Read access to the current balance for other components.
	/// </summary>
	public decimal GetGold(){
		return coffersGold;
	}

	/// <summary>
	/// Reports achievements through the AchievementsAndLeaderboardScript on _GameManager. Each
	/// condition also needs firstCheck to be false, the script's signedIn to be true and its own
	/// flag to be unset. Once an achievement is sent its flag stays true, but the flags are not
	/// saved, so a new session can send them again.
	/// </summary>
	void CheckForAchis(bool firstCheck) {

		// Needs at least one unit of every type; it then sends an increment of 9.
		if (bardCount > 0 && barbarianCount > 0 && thiefCount > 0 && archerCount > 0 && knightCount > 0 && mageCount > 0 && druidCount > 0 && paladinCount > 0 && grandWizardCount > 0 && achi01TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi01TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiIncrement(achi01Str, 9);
		}

		// Needs more than 999 units in total across all types; it then sends an increment of 1000.
		if (bardCount + barbarianCount + thiefCount + archerCount + knightCount + mageCount + druidCount + paladinCount + grandWizardCount > 999 && achi02TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi02TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiIncrement(achi02Str, 1000);
		}

		// One check per unit type: owning more than 999 of that unit completes its achievement.
		if (bardCount > 999 && achi03TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi03TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi03Str);
		}

		if (barbarianCount > 999 && achi04TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi04TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi04Str);
		}

		if (thiefCount > 999 && achi05TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi05TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi05Str);
		}

		if (archerCount > 999 && achi06TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi06TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi06Str);
		}

		if (knightCount > 999 && achi07TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi07TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi07Str);
		}

		if (mageCount > 999 && achi08TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi08TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi08Str);
		}

		if (druidCount > 999 && achi09TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi09TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi09Str);
		}

		if (paladinCount > 999 && achi10TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi10TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi10Str);
		}

		if (grandWizardCount > 999 && achi11TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi11TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi11Str);
		}

		// Gold milestones above 1e6, 1e9, 1e12, 1e15, 1e18, 1e21 and 1e24. Several can complete in
		// the same frame when one large balance already passes them.
		if (coffersGold > 1000000 && achi12TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi12TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi12Str);
		}

		if (coffersGold > 1000000000 && achi13TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi13TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi13Str);
		}

		if (coffersGold > 1000000000000 && achi14TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi14TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi14Str);
		}

		if (coffersGold > 1000000000000000 && achi15TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi15TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi15Str);
		}

		if (coffersGold > 1000000000000000000 && achi16TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi16TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi16Str);
		}

		if (coffersGold > 1000000000000000000000m && achi17TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi17TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi17Str);
		}

		if (coffersGold > 1000000000000000000000000m && achi18TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi18TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi18Str);
		}

		// Completes when all nine shop items are owned.
		if (throne > 0 && treasureChest > 0 && cape > 0 && orb > 0 && sword > 0 && crown > 0 && wenchOne > 0 && wenchTwo > 0 && discoBall > 0 && achi19TF == false && firstCheck == false && _GameManager.GetComponent<AchievementsAndLeaderboardScript>().signedIn) {
			achi19TF = true;
			_GameManager.GetComponent<AchievementsAndLeaderboardScript>().AchiComplete(achi19Str);
		}
	}

}
