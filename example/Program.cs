// The engine's part, as Unity does it from the scene files: builds the scenes Menu, MainGame and EndGame in code,
// starts their scripts, turns each typed line into a click and prints the screen. Saves go to the folder given first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Each answer's three pictures are named after it, e.g. "apple 1"; the tests read the answer
	/// back off that name.
	/// </summary>
	static string[] answers = { "apple", "house", "tree", "cat", "river", "moon", "bread", "clock", "ship", "horse" };
	/// <summary>
	/// Name of the scene last loaded: it heads each printed screen, and only in MainGame does Click
	/// treat an unknown line as an answer.
	/// </summary>
	static string scene;

	static void Main (string[] args)
	{
		// CreateDirectory also returns an existing folder, so a relaunch on the same path reads
		// the prefs saved there.
		Application.persistentDataPath = System.IO.Directory.CreateDirectory (args.Length > 0 ? args [0] : ".").FullName;
		SceneManager.LoadScene ("Menu");
		Frame ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Click (line);
			Frame ();
		}
	}

	// A shown, clickable button's word clicks it; any other line in the game is typed as the answer and Done clicked.
	static void Click (string line)
	{
		// Hidden buttons are found too, so they are reported as hidden rather than missing; the
		// first exact name match wins.
		GameObject target = GameObject.live.Find (o => o.name == line && o.GetComponent<Button> () != null);
		// In MainGame any other line, even an empty one, becomes the answer and Done is clicked.
		if (target == null && scene == "MainGame") {
			GameObject.Find ("answer").GetComponent<InputField> ().text = line;
			target = GameObject.live.Find (o => o.name == "done");
		}
		if (target == null)
			Console.WriteLine ("no button " + line);
		else if (!target.activeInHierarchy || !target.GetComponent<Button> ().interactable)
			Console.WriteLine (target.name + " is hidden or disabled");
		else {
			// The click sound plays before the handler runs; EndGame has no such object, so the ?.
			// skips it there.
			GameObject.Find ("click sound")?.GetComponent<AudioSource> ().Play ();
			target.GetComponent<Button> ().onClick ();
		}
	}

	// The screen with the routines midway, then each routine run to its end and the scene asked for loaded.
	static void Frame ()
	{
		// Loops because running a routine or a scene's Start can start more routines or request
		// another scene, all settled before the prompt.
		while (MonoBehaviour.routines.Count > 0 || SceneManager.requested != null) {
			if (MonoBehaviour.routines.Count > 0) {
				// Printing before the routines run shows the screen as it stands at their first
				// yield.
				Print ();
				// A copy is walked since a routine may start others, which are left for the next
				// pass and its print.
				foreach (var routine in MonoBehaviour.routines.ToList ()) {
					MonoBehaviour.routines.Remove (routine);
					// Runs to the end with no waiting, as WaitForSeconds holds nothing up.
					while (routine.MoveNext ()) { }
				}
			}
			if (SceneManager.requested != null)
				Load ();
		}
		Print ();
		Console.WriteLine (">");
	}

	static void Load ()
	{
		scene = SceneManager.requested;
		// Cleared before the scene is built, so a request made by its Awake or Start is seen by
		// Frame as a new one.
		SceneManager.requested = null;
		// Only objects marked keep by DontDestroyOnLoad survive; RemoveAll leaves them in order at
		// the front, so the new scene's objects lie from index first on.
		GameObject.live.RemoveAll (o => !o.keep);
		int first = GameObject.live.Count;
		if (scene == "Menu")
			Menu ();
		else if (scene == "MainGame")
			MainGame ();
		else
			EndGame ();
		var made = GameObject.live.Skip (first).ToList ();
		// Awake runs on all new objects before any Start, and Start skips objects that left the
		// live list meanwhile, e.g. one an Awake destroyed.
		Call (made, "Awake");
		Call (made.Where (GameObject.live.Contains).ToList (), "Start");
	}

	static void Call (List<GameObject> objects, string method)
	{
		// Finds the method by name, private ones included, and invokes it with no arguments;
		// components lacking it are skipped.
		foreach (GameObject o in objects)
			foreach (Component c in o.components)
				c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke (c, null);
	}

	static void Print ()
	{
		Console.WriteLine ("== " + scene);
		// Lists each active object with what its text, field, image and sound components show,
		// skipping objects that show nothing.
		foreach (GameObject o in GameObject.live.Where (o => o.activeInHierarchy)) {
			string shows = "";
			foreach (Component c in o.components) {
				if (c is Text text)
					shows += " " + text.text;
				if (c is InputField field)
					shows += " [" + field.text + "]";
				if (c is Image image)
					shows += " " + image.sprite?.name + " (alpha " + image.alpha + ")";
				if (c is AudioSource audio)
					shows += " " + audio.clip?.name + (audio.isPlaying ? " playing" : "") + (audio.mute ? " muted" : "");
			}
			if (shows != "")
				Console.WriteLine (o.name + ":" + shows);
		}
		var buttons = GameObject.live.Where (o => o.activeInHierarchy && o.GetComponent<Button> ()?.interactable == true);
		Console.WriteLine ("click: " + string.Join (" ", buttons.Select (o => o.name)));
	}

	static void Menu ()
	{
		MenuControl menu = new GameObject ("menu").AddComponent<MenuControl> ();
		MakeButton ("play", menu.Play);
		FBLike like = menu.gameObject.AddComponent<FBLike> ();
		// The like button starts hidden and the bonus image starts at alpha 0.
		like.LikeButton = MakeButton ("like", like.GoToFB).gameObject;
		like.LikeButton.SetActive (false);
		like.FBBonus = MakeImage ("bonus", "6 hints", 0);
		SoundOnOffMenu sound = menu.gameObject.AddComponent<SoundOnOffMenu> ();
		sound.ButtonSoundManager = MakeSound ("click sound", "click").gameObject;
		AudioSource music = MakeSound ("SoundManager", null);
		music.gameObject.AddComponent<DontDestroySound> ();
		SoundManagerScript manager = music.gameObject.AddComponent<SoundManagerScript> ();
		manager.Aud = music;
		Set (manager, "sounds", new[] { new Sound { clip = Art<AudioClip> ("music 1") }, new Sound { clip = Art<AudioClip> ("music 2") } });
		GameObject keep = new GameObject ("DontDestroy");
		keep.AddComponent<DontDestroy> ();
		keep.AddComponent<LimitFramerate> ();
	}

	static void MainGame ()
	{
		QuestionGen game = new GameObject ("game").AddComponent<QuestionGen> ();
		game.questions = answers.Select (a => new Question { answer = a, p2 = Art<Sprite> (a + " 1"), p3 = Art<Sprite> (a + " 2"), p4 = Art<Sprite> (a + " 3") }).ToArray ();
		game.Progress = new GameObject ("progress").AddComponent<Text> ();
		// Poza1 is private, hence Set; the picture starts at alpha 1, the result image at 0.
		Set (game, "Poza1", MakeImage ("picture", null, 1));
		game.HintNrDisplay = new GameObject ("hints").AddComponent<Text> ();
		game.playerAnswer = new GameObject ("answer").AddComponent<InputField> ();
		game.Raspuns = MakeImage ("result", null, 0);
		game.c = Art<Sprite> ("correct");
		game.g = Art<Sprite> ("wrong");
		game.Done = MakeButton ("done", game.Check);
		game.HintButon = MakeButton ("hint", game.Hint);
		game.HintButton = game.HintButon.gameObject;
		MakeButton ("back", game.Back);

		Popup popup = game.gameObject.AddComponent<Popup> ();
		// The ad and close buttons are made children of this hidden popup, so they show and hide
		// with it.
		popup.AdPopUp = game.AdPopUp = new GameObject ("ad popup");
		popup.AdPopUp.SetActive (false);
		popup.HintNr = game.HintNrDisplay;
		MakeButton ("ad", popup.ShowRewardedAd).gameObject.parent = popup.AdPopUp;
		MakeButton ("close", popup.ClosePopUp).gameObject.parent = popup.AdPopUp;
		popup.NoAd = MakeImage ("no ad", "no ad", 0);
		popup.NoAdObj = popup.NoAd.gameObject;
		popup.NoAdObj.SetActive (false);

		SoundOnOff sound = game.gameObject.AddComponent<SoundOnOff> ();
		sound.ButtonSoundManager = MakeSound ("click sound", "click").gameObject;
		game.AnswerSound = MakeSound ("answer sound", "answer");
		sound.CorrectAnswerSound = game.AnswerSound.gameObject;
		sound.SoundControl = MakeButton ("sound", sound.SetSound).gameObject.AddComponent<Image> ();
		sound.on = Art<Sprite> ("sound on");
		sound.off = Art<Sprite> ("sound off");
	}

	static void EndGame ()
	{
		Restart restart = new GameObject ("end").AddComponent<Restart> ();
		MakeButton ("menu", restart.Delete);
	}

	// Placeholder art, named after what it shows.
	static T Art<T> (string name) where T : UnityEngine.Object, new () { return new T { name = name }; }

	static Button MakeButton (string word, Action click)
	{
		Button button = new GameObject (word).AddComponent<Button> ();
		button.onClick = click;
		return button;
	}

	static Image MakeImage (string name, string sprite, float alpha)
	{
		Image image = new GameObject (name).AddComponent<Image> ();
		image.sprite = sprite == null ? null : Art<Sprite> (sprite);
		image.alpha = alpha;
		return image;
	}

	static AudioSource MakeSound (string name, string clip)
	{
		AudioSource source = new GameObject (name).AddComponent<AudioSource> ();
		source.clip = clip == null ? null : Art<AudioClip> (clip);
		return source;
	}

	// Private [SerializeField] fields, set as Unity's scene loader sets them.
	static void Set (object target, string field, object value)
	{
		// Only non-public instance fields are searched; any other name gives null from GetField
		// and SetValue then throws.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (target, value);
	}
}
