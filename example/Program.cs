// The host's part, as Unity does it: builds the menu scene (0) and the fight scene (1) with the
// game's scripts and their fields wired, runs the frames and takes typed clicks.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// The hero order is shared: the menu's cards and prices and the fight's hero objects are all
	/// built from this list, so index i names the same hero in each.
	/// </summary>
	static readonly string[] Heroes = { "Captain Bolt", "Night Hawk", "Blaze", "Frost", "Titan", "Shadow", "Viper", "Thunder", "Phoenix", "Omega" };

	public static void Main()
	{
		// Application.Quit here only raises quitting, so this handler is what ends the process
		// when a script quits.
		Application.quitting += () => Environment.Exit(0);
		Open(0);
		// Reads until input ends, when ReadLine gives null; every line, even an empty one, runs at
		// least one frame.
		for (string line; (line = Console.ReadLine()) != null; )
			Run(line);
	}

	public static void Open(int scene)
	{
		SceneManager.sceneBuilders = new Action[] { Menu, Fight };
		// LoadScene only marks the scene as pending; the next frame destroys the old objects, then
		// builds, wakes and starts this one.
		SceneManager.LoadScene(scene);
		SceneManager.RunFrame();
	}

	// One typed command, then one frame.
	public static void Run(string line)
	{
		// Splits into at most two parts, the command and the rest, so a name with a space such as
		// Night Hawk stays whole.
		string[] words = line.Trim().Split(' ', 2);
		if (words[0] == "show" || words[0] == "hide") {
			// Find also sees inactive objects, so show can bring back a hidden panel such as
			// ShopGUI; no match gives null, which tests false.
			GameObject target = Find(words[1]);
			if (target)
				target.SetActive(words[0] == "show");
			else
				Console.WriteLine("Nothing is named " + words[1]);
		} else if (words[0] == "wait") {
			// Runs n-1 frames, and Run's closing frame makes n: wait 16 runs 16 frames, one game
			// second at a deltaTime of 0.0625.
			for (int i = 1; i < int.Parse(words[1]); i++)
				SceneManager.RunFrame();
		} else if (words[0] == "look") {
			foreach (GameObject g in Object.FindObjectsOfType<GameObject>())
				Look(g);
		} else if (words[0] != "") {
			Click(words);
		}
		SceneManager.RunFrame();
	}

	/// <summary>
	/// Gives the first match in creation order, active or not: of the twenty objects named Lock,
	/// only Level 1's is reached.
	/// </summary>
	public static GameObject Find(string name) => Object.FindObjectsOfType<GameObject>(true).FirstOrDefault(g => g.name == name);

	// As a button's OnClick: the public method of that name on an active script of the scene.
	static void Click(string[] words)
	{
		// The first active script with a public method of that name wins; methods that
		// MonoBehaviour itself declares, such as StartCoroutine, are skipped.
		foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>()) {
			var method = script.GetType().GetMethod(words[0]);
			if (method != null && method.DeclaringType != typeof(MonoBehaviour)) {
				// A method that takes a parameter gets the second word as an int, so name 3 passes
				// 3; a method without parameters ignores the rest of the line.
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { int.Parse(words[1]) });
				return;
			}
		}
		Console.WriteLine("No button does " + words[0]);
	}

	static void Look(GameObject g)
	{
		var text = g.GetComponent<Text>();
		var rawImage = g.GetComponent<RawImage>();
		var image = g.GetComponent<Image>();
		var button = g.GetComponent<Button>();
		// Builds one part per component kind: quoted text, a raw image's texture and material, a
		// sprite, and a button mark that says off when the button is not interactable.
		string[] shown = {
			text ? "\"" + text.text + "\"" : null,
			rawImage ? "[" + rawImage.texture?.name + (rawImage.material ? ", " + rawImage.material.name : "") + "]" : null,
			image ? "[" + image.sprite?.name + "]" : null,
			button ? (button.interactable ? "(button)" : "(button, off)") : null,
		};
		string path = g.name;
		for (Transform t = g.transform.parent; t != null; t = t.parent)
			path = t.gameObject.name + "/" + path;
		if (shown.Any(s => s != null))
			Console.WriteLine(path + ": " + string.Join(" ", shown.Where(s => s != null)));
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent)
			g.transform.SetParent(parent.transform);
		g.SetActive(active);
		return g;
	}

	static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

	static Text Label(string name, string text, GameObject parent = null, bool active = true)
	{
		var label = Make<Text>(name, parent, active);
		label.text = text;
		return label;
	}

	static Texture Picture(string name) => new Texture { name = name };

	// A shown picture, named as the object that shows it.
	static GameObject Picture(string name, GameObject parent)
	{
		var picture = Make<RawImage>(name, parent);
		picture.texture = Picture(name);
		return picture.gameObject;
	}

	/// <summary>
	/// Runs inside a frame's scene load while Awake is held back, so every field below is wired
	/// before any script wakes; objects made inactive stay unwoken until shown.
	/// </summary>
	static void Menu()
	{
		var menu = Make<GameMenu>("GameMenu");
		menu.IndexGUI = Label("IndexGUI", "HERO FIGHT").gameObject;
		menu.HomeGUI = Label("HomeGUI", "Home").gameObject;
		menu.PlayersGUI = Make("PlayersGUI");
		menu.currencyGUI = Make("CoinsGUI");
		var coins = Make<GameCurrency>("Coins", menu.currencyGUI);
		coins.mCurrencyText = coins.gameObject.AddComponent<Text>();
		menu.LevelsGUI = Make("LevelsGUI");
		// Starts hidden, and the same object becomes PlayerSelectionManager's ShopGUI below, so
		// both scripts show and hide one panel.
		menu.ShopGUI = Label("ShopGUI", "Shop: not enough coins", null, false).gameObject;
		menu.AudioGUI = Make<RawImage>("Sound");
		menu.AudioONTex = Picture("sound on");
		menu.AudioOffTex = Picture("sound off");

		var levels = Make<LevelSelectionManager>("LevelSelectionManager");
		levels.GreyScaleMaterial = new Material { name = "grey" };
		// Makes twenty levels, Level 1 to Level 20, each a picture with a button and a child
		// picture named Lock.
		levels.mLevels = Enumerable.Range(1, 20).Select(n => {
			GameObject level = Picture("Level " + n, menu.LevelsGUI);
			level.AddComponent<Button>();
			Picture("Lock", level);
			return level;
		}).ToArray();

		var players = Make<PlayerSelectionManager>("PlayerSelectionManager");
		players.mPlayers = Heroes.Select(h => Make<Image>(h, menu.PlayersGUI)).Select(i => { i.sprite = new Sprite { name = i.gameObject.name }; return i.gameObject; }).ToArray();
		// The price is the index times 1000: Captain Bolt costs 0, Night Hawk 1000, up to Omega at
		// 9000.
		players.mPlayerPrice = Heroes.Select((h, i) => i * 1000).ToArray();
		players.BuyButton = Make<Button>("Buy", menu.PlayersGUI).gameObject;
		players.BuyText = Label("Price", "", players.BuyButton);
		players.NextButton = Make<Button>("Next", menu.PlayersGUI).gameObject;
		players.ShopGUI = menu.ShopGUI;
		players.LoadingGUI = Label("LoadingGUI", "Loading...", null, false).gameObject;

		Make<GameServicesManager>("GameServicesManager");
		Make<AdmobManager>("AdmobManager");
		var ad = Make<AdvertisementController>("Ad");
		ad.mAdvRawImage = ad.gameObject.AddComponent<RawImage>();
		ad.mAdvTitle = Label("Title", "", ad.gameObject);
		// Sets up three ads in parallel by index: a title, a texture of the same name, and a store
		// link ending in the title lowercased without spaces, as robotracer.
		ad.mAdvstring = new[] { "Robot Racer", "Space Miner", "Zombie Chef" };
		ad.mAdvTextures = ad.mAdvstring.Select(Picture).ToArray();
		ad.mAdvLinks = ad.mAdvstring.Select(s => "https://play.google.com/store/apps/details?id=com.example." + s.Replace(" ", "").ToLower()).ToArray();
	}

	static void Fight()
	{
		Make<GameServicesManager>("GameServicesManager");
		Make<LevelManager>("LevelManager");
		// Prefabs is inactive, so the objects under it never wake or update; an Instantiate copy
		// has no parent and keeps its own active flag, so it runs.
		var prefabs = Make("Prefabs", null, false);
		var hud = Make("HUD");

		var enemies = Make<EnemyController>("EnemyController");
		enemies.mEnemies = Enumerable.Range(1, 10).Select(n => {
			var enemy = Make<EnemyAI>("Robot MK-" + n, prefabs);
			enemy.EnemyName = enemy.gameObject.name;
			enemy.EnemyAvatar = new Sprite { name = enemy.EnemyName };
			enemy.gameObject.AddComponent<HealthSystem>();
			return enemy.gameObject;
		}).ToArray();
		// Puts the enemy spawn points at x 6 and 9; the hero's is at x -6.
		enemies.EnemyInstantiatePosition = new[] { Place("Enemy Place 1", 6), Place("Enemy Place 2", 9) };
		enemies.HealthBarHUDName = Label("Enemy Name", "", hud);
		enemies.EnemyAvatarImage = Make<Image>("Enemy Avatar", hud);

		var players = Make<PlayerController>("PlayerController");
		players.mPlayers = Heroes.Select(h => {
			var hero = Make<PlayerMovement>(h, prefabs);
			hero.PlayerName = h;
			hero.PlayerAvatar = new Sprite { name = h };
			hero.gameObject.AddComponent<HealthSystem>();
			return hero.gameObject;
		}).ToArray();
		players.PlayerInstantiatePosition = Place("Player Place", -6);
		players.HealthBarHUDName = Label("Player Name", "", hud);
		players.PlayerAvatarImage = Make<Image>("Player Avatar", hud);

		Make<CameraFollow>("Main Camera").transform.position = new Vector3(0, 0, -10);
		var timer = Make<TimerController>("TimerController");
		timer.mTimerText = Label("Timer", "00:00", hud);
		timer.canRunTimer = true;

		var arenas = Make<RandomArena>("RandomArena");
		arenas.mArenas = new[] { "City", "Desert", "Factory" }.Select(a => Picture(a, arenas.gameObject)).ToArray();

		var links = Make<GameLinks>("GameLinks");
		links.LoadingGUI = Label("LoadingGUI", "Loading...", null, false).gameObject;
		links.PauseGUI = Label("PauseGUI", "Paused", null, false).gameObject;

		foreach (string screen in new[] { "You Win GUI", "You Lose GUI" }) {
			var results = Make<CalculateResults>(screen, null, false);
			results.TimerText = Label("Time", "", results.gameObject);
			results.FightReward = Label("Fight Reward", "", results.gameObject);
			results.TimerReward = Label("Time Reward", "", results.gameObject);
			results.PerfectReward = Label("Perfect Reward", "", results.gameObject);
		}
		Make<AdmobManager>("AdmobManager");
	}

	static Transform Place(string name, float x)
	{
		var place = Make(name).transform;
		place.position = new Vector3(x, 0, 0);
		return place;
	}
}
