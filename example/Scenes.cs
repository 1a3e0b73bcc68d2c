// The game's scenes in build order, and the NetworkError prefab. Each builder creates the objects
// that the scene holds and sets the fields that its inspector would; the art is left out.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's four scenes and the NetworkError prefab for Host, which keeps the scenes in
/// the order Register adds them, so MainMenu is index 0 and GameScene index 3 for
/// Application.LoadLevel. Each builder runs while Host is loading, so the components it adds get
/// Awake only after the whole scene exists, and every field set here is in place before Awake and
/// Start run. Row, Hidden, Child and Loading create and arrange named objects; inactive ones stay
/// out of Live and GameObject.Find until something activates them.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.AddScene("MainMenu", MainMenuScene);
		Host.AddScene("CarSelection", CarSelectionScene);
		Host.AddScene("LevelSelection", LevelSelectionScene);
		Host.AddScene("GameScene", GameScene);
		// Built before any scene opens; AddResource then drops it and its children from the
		// objects, so only copies made by Instantiate are seen.
		GameObject alert = new GameObject("NetworkError");
		Child(Child(alert, "Panel"), "Message").AddComponent<Text>();
		Host.AddResource("NetworkError", alert);
	}

	static void MainMenuScene()
	{
		MenuManger menu = new GameObject("MenuManger").AddComponent<MenuManger>();
		menu.QuitPanel = new GameObject("QuitPanel");
		menu.LoadingPanel = Loading(out menu.fillbar, out menu.LoadingIndicator);
		menu.Audio = Audio();
		// The bar fills in 2 seconds.
		menu.Speed = 50;
	}

	static void CarSelectionScene()
	{
		CarSelctionManager cars = new GameObject("CarSelctionManager").AddComponent<CarSelctionManager>();
		cars.Cars = Row("Car", 3);
		cars.WatchVideoBtn = Row("WatchVideoBtn", 3);
		cars.LockImage = Row("LockImage", 3);
		cars.SelectBtn = Row("SelectBtn", 3);
		cars.sprites = Row("Sprite", 3);
		// Only Sprite0 stays active at the start.
		cars.sprites[1].SetActive(false);
		cars.sprites[2].SetActive(false);
		cars.CounterText = Row("CounterText", 3).Select(o => o.AddComponent<Text>()).ToArray();
		cars.LoadingPanel = Loading(out cars.fillbar, out cars.LoadingIndicator);
		cars.Audio = Audio();
		cars.Speed = 50;
	}

	static void LevelSelectionScene()
	{
		LevelSelection levels = new GameObject("LevelSelection").AddComponent<LevelSelection>();
		levels.LockImages = Row("LockImage", 5);
		levels.LevelText = Row("LevelText", 5);
		for (int i = 0; i < 5; i++)
		{
			// Labels run from Level 1 on LevelText0 to Level 5 on LevelText4.
			levels.LevelText[i].AddComponent<Text>().text = "Level " + (i + 1);
		}
		levels.GoodImage = Row("GoodImage", 5);
		levels.CrosImage = Row("CrosImage", 5);
		levels.LoadingPanel = Hidden("LoadingPanel");
	}

	static void GameScene()
	{
		GameController game = new GameObject("GameController").AddComponent<GameController>();
		game.Cars = Row("Car", 3);
		game.Levels = Row("Level", 5);
		game.LevelCompletePanel = Hidden("LevelCompletePanel");
		game.LevelFailPanel = Hidden("LevelFailPanel");
		new GameObject("ContinueButton").AddComponent<DistanceTest>();
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		// Program's Touch finds this object by name and sends its Collider, or a Collision with
		// it, to the target.
		player.AddComponent<Collider>();
		new GameObject("FinishLine").AddComponent<LevelComplete>();
		GameObject failZone = new GameObject("FailZone");
		failZone.AddComponent<MeshRenderer>();
		failZone.AddComponent<LevelFail>();
		new GameObject("Wreck").AddComponent<WreckSlow>();
	}

	static GameObject Loading(out GameObject fillbar, out Text indicator)
	{
		GameObject panel = Hidden("LoadingPanel");
		fillbar = Child(panel, "fillbar");
		// The bar starts empty; its panel is hidden, so neither child is live until the panel is
		// activated.
		fillbar.AddComponent<Image>().fillAmount = 0;
		indicator = Child(panel, "LoadingIndicator").AddComponent<Text>();
		return panel;
	}

	static AudioSource[] Audio()
	{
		AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
		// Music plays from the start and Click does not; the array holds them in that order.
		music.Play();
		return new[] { music, new GameObject("Click").AddComponent<AudioSource>() };
	}

	static GameObject[] Row(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new GameObject(name + i)).ToArray();
	}

	static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
