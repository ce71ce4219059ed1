// The game's scenes in build order, as the example host builds them when each is loaded: the
// objects the scripts find, the components they get and the inspector values they need. Art is a
// blank placeholder and every clip a silent placeholder.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each name's position is its build index. Host.Main loads index 0, so Intro comes first, and
/// Application.LoadLevel by name looks the name up here once Use has run. An unlisted name gives
/// -1, which Engine.Step treats as no pending load.
/// </summary>
public static class Scenes {
	public static readonly string[] Names = { "Intro", "Menu", "Credits", "Settings", "LevelSelect", "Tutorial", "Play", "Unlocked" };

	/// <summary>
	/// This must run before the first Engine.Load, because Load calls sceneBuilder, which stays
	/// unset until this line. Host.Main calls it first.
	/// </summary>
	public static void Use() {
		Engine.sceneNames = Names;
		Engine.sceneBuilder = Build;
	}

	/// <summary>
	/// Engine.Load calls this after dropping the previous scene's objects. Host.Loaded runs first
	/// so the host forgets what it printed before and prints the new scene's texts afresh. A name
	/// with no case below builds an empty scene.
	/// </summary>
	static void Build(int index) {
		Host.Loaded(index);
		switch (Names[index]) {
			case "Intro": Intro(); break;
			case "Menu": Menu(); break;
			case "Credits": Obj("Credits").AddComponent<Credits_scr>(); break;
			case "Settings": Settings(); break;
			case "LevelSelect": LevelSelect(); break;
			case "Tutorial": Tutorial(); break;
			case "Play": Play(); break;
			case "Unlocked": Unlocked(); break;
		}
	}

	/// <summary>
	/// The tag defaults to Untagged. A child is placed at its parent's own position by zeroing its
	/// local position after parenting.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged") {
		GameObject o = new GameObject(name);
		o.tag = tag;
		if (parent != null) {
			o.transform.parent = parent.transform;
			o.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		return o;
	}

	/// <summary>
	/// Host.Report prints a text only when it is non-empty and has changed, so a text that starts
	/// empty stays silent until a script fills it in.
	/// </summary>
	static GameObject Text(string name, string text, GameObject parent = null) {
		GameObject o = Obj(name, parent);
		o.AddComponent<TextMesh>().text = text;
		return o;
	}

	/// <summary>
	/// The length-only constructor leaves samples null. The clip still reports a length of 120
	/// seconds, but AudioSource.GetOutputData sends out only zeros for it.
	/// </summary>
	static AudioClip Silent(string name) {
		return new AudioClip(name, 120f);
	}

	static Color Grey(float v) {
		return new Color(v, v, v);
	}

	/// <summary>
	/// This gives evenly spaced greys from 0.1 upward: a count of 4 gives 0.1, 0.2, 0.3 and 0.4,
	/// and a count of 0 gives an empty array.
	/// </summary>
	static Color[] Greys(int count) {
		Color[] colors = new Color[count];
		for (int i = 0; i < count; i++) colors[i] = Grey(0.1f + 0.1f * i);
		return colors;
	}

	// The menus' camera: its first AudioSource plays the effects, the second the music.
	static GameObject MenuCamera() {
		GameObject cam = Obj("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<AudioSource>();
		return cam;
	}

	static void Intro() {
		GameObject intro = Obj("Intro");
		Intro_scr s = intro.AddComponent<Intro_scr>();
		s.totalTime = 2f;
		s.flickerRate = 0.1f;
		s.logo = Obj("logo");
		s.back = Obj("background").AddComponent<SpriteRenderer>();
	}

	static void Menu() {
		MainMenu_scr s = MenuCamera().AddComponent<MainMenu_scr>();
		s.selSound = Silent("select");
		s.forwardSound = Silent("forward");
		s.backSound = Silent("back");
		s.track1 = Silent("track1");
		s.track2 = Silent("track2");
		s.track3 = Silent("track3");
		s.backColors = Greys(4);
		Obj("txtSelection").transform.position = new Vector3(-7f, -2f, 0f);
	}

	static void Settings() {
		GameObject menu = Obj("Settings");
		menu.AddComponent<AudioSource>();
		menu.AddComponent<Settings_scr>().selSound = Silent("select");
		Text("txtMusicVolV", "", menu);
		Text("txtSFXVolV", "", menu);
		Text("txtResetV", "No", menu);
		Text("hint", "Press Enter to reset all progress");
	}

	static void LevelSelect() {
		LevelSelect_scr s = MenuCamera().AddComponent<LevelSelect_scr>();
		s.selSound = Silent("select");
		s.forwardSound = Silent("forward");
		s.backSound = Silent("back");
		s.music = Silent("music");
		s.backColors = Greys(4);
		// txtTutorial also serves as the row: the other three difficulty texts and the lock icons
		// are its children.
		GameObject row = Text("txtTutorial", "Tutorial");
		Text("txtEasy", "Easy", row);
		Text("txtUltra", "Ultra", row);
		Text("txtTimeAttack", "YOLO", row);
		Text("txtDescription", "");
		Text("txtHighScore", "").AddComponent<HighScoreCounter_scr>();
		string[] locks = { "lockEasy", "lockUltra", "lockYOLO" };
		for (int i = 0; i < 3; i++) {
			GameObject icon = Obj(locks[i], row);
			icon.AddComponent<SpriteRenderer>();
			lock_scr l = icon.AddComponent<lock_scr>();
			// The locks get levels 2, 3 and 4, in the order lockEasy, lockUltra, lockYOLO.
			l.level = i + 2;
			l.lockImage = new Sprite();
		}
	}

	static void Tutorial() {
		Obj("Tutorial").AddComponent<tutorial_scr>();
		foreach (string key in new[] { "key_a", "key_d", "key_left", "key_right" }) {
			Obj(key).transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		}
	}

	static void Unlocked() {
		GameObject cam = Obj("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		unlocked_scr s = cam.AddComponent<unlocked_scr>();
		Obj("TrackComplete", cam).AddComponent<AudioSource>();
		s.title = Text("title", "Unlocked!");
		s.title.AddComponent<Congradz_scr>();
		s.sub = Text("sub", "A new difficulty is open");
		s.back = Text("back", "Enter: next  Escape: back");
		s.gameComplete = Text("gameComplete", "Game complete!");
		// The object is inactive from the start, so Host.Report skips its text. Once a script
		// shows it, a later report prints its text, plus "gameComplete shown" if an earlier report
		// had recorded it hidden.
		s.gameComplete.SetActive(false);
	}

	static void Play() {
		GameObject ui = Obj("UI Camera", null, "UICamera");
		ui.AddComponent<UI_scr>();
		ui.AddComponent<AudioSource>().clip = Silent("music");

		GameObject gameOver = Obj("Game Over");
		gameOver.AddComponent<AudioSource>();
		gameOver.AddComponent<GameOver_scr>();
		Text("txtDeaths", "", gameOver).AddComponent<DeathCounter_scr>();
		GameObject pause = Obj("Pause");
		pause.AddComponent<AudioSource>();
		Text("txtPause", "Resume  Quit", pause);

		GameObject cam = Obj("Main Camera", null, "MainCamera");
		cam.transform.position = new Vector3(0f, 0f, -10f);
		cam.AddComponent<Camera>();
		cameraFollow_scr follow = cam.AddComponent<cameraFollow_scr>();
		follow.lerpSpeed = 0.1f;
		follow.interval = 120;
		follow.colourLerpSpeed = 0.02f;
		follow.colors = new List<Color> { Grey(0.1f) };
		cam.AddComponent<Screenshake_scr>();
		// Engine.Triggers multiplies the radius by the larger of the object's x and y scale. At
		// scale 1 the camera touches any collider whose centre is closer than 20 plus that
		// collider's radius, for example within 22 of a radius-2 block.
		cam.AddComponent<Collider2D>().radius = 20f;

		GameObject player = Obj("Player", null, "Player");
		Player_scr p = player.AddComponent<Player_scr>();
		p.normalSpeed = 0.3f;
		p.rageSpeed = 0.8f;
		p.turnAcc = 0.3f;
		p.turnDec = 0.15f;
		p.maxTurnSpeed = 5f;
		p.minTurnSpeed = 1f;
		p.rageLevels = 10000;
		p.maxRageLevels = 10000;
		p.multiCooldown = 300;
		p.boxClip = Silent("box");
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<AudioSource>();
		// No radius is set, so the default of 0.5 holds: the player overlaps a radius-2 block or
		// blade when their centres are less than 2.5 apart.
		player.AddComponent<Collider2D>();
		Obj("trail", player).AddComponent<AudioSource>();
		GameObject trailBB = Obj("trailBB", player);
		trailBB.AddComponent<TrailRenderer>();
		trailBB.AddComponent<trailTimer_scr>();

		GameObject blockParent = Obj("BlockParent");
		blockColor_scr blockColor = blockParent.AddComponent<blockColor_scr>();
		blockColor.interval = 120;
		blockColor.lerpSpeed = 0.05f;
		blockColor.colors = new List<Color> { Grey(0.8f) };
		// The block prefab's SpriteRenderer gets this same Material object as its sharedMaterial,
		// so a colour set on BlockParent's sharedMaterial shows through the prefab's renderer.
		// Reading material instead makes a renderer's own copy, which later shared changes do not
		// reach.
		Material blockMaterial = blockParent.AddComponent<Renderer>().sharedMaterial;

		GameObject level = Text("txtLevel", "Level 1/6");
		levelManager_scr l = level.AddComponent<levelManager_scr>();
		level.AddComponent<AudioSource>();
		l.l1 = Silent("l1");
		l.l2 = Silent("l2");
		l.l3 = Silent("l3");
		l.l4 = Silent("l4");
		l.l5 = Silent("l5");
		l.l6 = Silent("l6");
		l.trackComplete = Silent("trackComplete");
		l.blockColorsEasy = Greys(8);
		l.backColorsEasy = Greys(8);
		l.blockColorsUltra = Greys(7);
		l.backColorsUltra = Greys(7);

		Text("ScoreCounter", "").AddComponent<ScoreCounter_scr>();
		GameObject multiplier = Text("txtMultiplier", "");
		multiplier_scr m = multiplier.AddComponent<multiplier_scr>();
		m.flash1 = Color.white;
		m.flash2 = Color.red;
		multiplier.AddComponent<Renderer>();
		Obj("LevelBar", multiplier).AddComponent<Renderer>();
		Obj("BackBlock", multiplier).AddComponent<Renderer>();
		Obj("RimLight").AddComponent<SpriteRenderer>();
		Obj("BoostBar").AddComponent<BoostBar_scr>();
		GameObject best = Text("txtBest", "");
		best.AddComponent<Best_scr>();
		best.AddComponent<AudioSource>();
		Obj("BackBlock", best);
		GameObject timer = Obj("Timer");
		timer.AddComponent<Timer_scr>();
		Text("TimerS", "", timer);
		Text("TimerMS", "", timer);

		GameObject chaser = Obj("Chaser");
		chaser.transform.position = new Vector3(0f, -20f, -15f);
		chaser.AddComponent<Chaser_scr>();
		GameObject wall = Obj("Block", chaser, "Blade");
		wall.AddComponent<SpriteRenderer>();
		wall.AddComponent<Collider2D>().radius = 2f;

		// The prefab objects are built in dependency order: split comes before block, which points
		// at it, and bullet comes before triShooter. They stay live scene objects until the loop
		// at the end of Play.
		GameObject split = Obj("split");
		split.AddComponent<ParticleSystem>();
		split.AddComponent<timeDeath_scr>().lifetime = 60;
		GameObject blockTrail = Obj("BlockTrail", split);
		blockTrail.AddComponent<ParticleSystem>();
		blockTrail.AddComponent<particleLerper_scr>();

		GameObject block = Obj("block", null, "Solid");
		block.AddComponent<block_scr>().split = split;
		block.AddComponent<SpriteRenderer>().sharedMaterial = blockMaterial;
		block.AddComponent<Collider2D>().radius = 2f;

		GameObject blade = Obj("blade", null, "Blade");
		blade_scr b = blade.AddComponent<blade_scr>();
		b.color1 = Color.red;
		b.color2 = Color.white;
		blade.AddComponent<Renderer>();
		blade.AddComponent<Collider2D>().radius = 2f;
		Obj("Block", blade).AddComponent<Renderer>();

		GameObject bullet = Obj("bullet", null, "Blade");
		bullet.AddComponent<bullet_scr>().speed = 0.3f;
		bullet.AddComponent<collisionDeath_scr>().tags = new[] { "Solid" };
		bullet.AddComponent<timeDeath_scr>().lifetime = 300;
		bullet.AddComponent<Collider2D>().radius = 0.3f;

		GameObject triShooter = Obj("triShooter");
		TriShooter_scr t = triShooter.AddComponent<TriShooter_scr>();
		t.turnSpeed = 2f;
		t.bullet = bullet;
		t.rateOfFire = 90;
		triShooter.AddComponent<Renderer>();

		GameObject chunk = Obj("chunk");
		chuckGenerator_scr c = chunk.AddComponent<chuckGenerator_scr>();
		c.block = block;
		c.blade = blade;
		c.triShooter = triShooter;

		Generation_scr g = Obj("Generator").AddComponent<Generation_scr>();
		g.chunkGen = chunk;
		g.blade = blade;
		// MakePrefab takes each of these, and its children such as BlockTrail and blade's Block,
		// out of Engine.objects and Engine.behaviours. Their scripts then get no Start or Update,
		// Triggers ignores their colliders and Host.Report never lists them, while the references
		// set above still point at them.
		foreach (GameObject prefab in new[] { split, block, blade, bullet, triShooter, chunk }) Engine.MakePrefab(prefab);
	}
}
