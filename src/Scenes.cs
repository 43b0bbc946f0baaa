using UnityEngine;
using UnityEngine.UI;
using BeautifyEffect;

/// <summary>
/// Builds the scenes' objects in place of the scene files: 0 is the game, 1 and 2 the two effect demos.
/// Sprites and sound clips are blank placeholders that only carry a name.
/// </summary>
public static class Scenes
{
	public static void Build (int index) {
		if (index == 0) {
			Game ();
			return;
		}
		Transform cam = Make ("Main Camera");
		cam.gameObject.AddComponent<Beautify> ();
		cam.gameObject.AddComponent<CameraAnimator> ();
		if (index == 1) {
			cam.gameObject.AddComponent<Demo1> ();
		} else {
			cam.gameObject.AddComponent<Demo4> ();
		}
		Make ("Beautify").gameObject.AddComponent<Text> ().text = "Beautify ON";
		Transform sphere = Make ("Sphere");
		sphere.gameObject.AddComponent<Rigidbody> ();
		sphere.gameObject.AddComponent<SphereAnimator> ();
	}

	static void Game () {
		Transform cam = Make ("Main Camera");
		cam.gameObject.AddComponent<Animator> ();
		AudioSource music = Sound (cam, "music");
		Transform light = Make ("Light");
		light.gameObject.AddComponent<Light> ();

		Transform hands = Make ("hands");
		MeHands meHands = hands.gameObject.AddComponent<MeHands> ();
		hands.gameObject.AddComponent<Animator> ();
		HeadManager head = hands.gameObject.AddComponent<HeadManager> ();
		head.shakeSfx = Sound (hands, null);
		head.ssfx = Clip ("shake");
		Transform[] jars = { Make ("sweets0"), Hand (hands, "hand1", -2000, true), Hand (hands, "hand2", -4000, false) };
		Make ("mejar", hands);

		Transform machine = Make ("machine");
		CandyMachine candyMachine = machine.gameObject.AddComponent<CandyMachine> ();
		candyMachine.point = Make ("point", machine, 0, 300);
		candyMachine.jars = jars;
		candyMachine.onJars = new Transform[] { jars[1].parent.parent, jars[2].parent.parent };
		candyMachine.nocycle = new Material { name = "nocycle" };
		Transform templates = Make ("templates", null, 0, 0, false);
		candyMachine.items = new Transform[28];
		for (int i = 0; i < 28; i++) {
			candyMachine.items[i] = Make ("sweet" + i, templates);
			candyMachine.items[i].gameObject.AddComponent<Rigidbody> ();
			candyMachine.items[i].gameObject.AddComponent<Collider> ();
		}
		candyMachine.stack = Make ("stack");

		Transform trash = Make ("trash");
		TheTrash theTrash = trash.gameObject.AddComponent<TheTrash> ();
		theTrash.candycollect = Make ("collect", trash);
		theTrash.jar = hands;
		theTrash.sfx = Sound (trash, null);
		theTrash.endsfx = Clip ("end");
		Make ("floor").gameObject.AddComponent<TheTrashOff> ();
		Transform ads = Make ("ads");
		ads.gameObject.AddComponent<MeVideoAd> ().meHand = hands;

		Transform ui = Make ("ui");
		ui.gameObject.AddComponent<meUiManager> ();
		ui.gameObject.AddComponent<ShakeMeAds> ();
		Transform bg = Make ("bg", ui);
		bg.gameObject.AddComponent<Image> ();
		Transform home = Make ("home", ui);
		HomeManager homeManager = home.gameObject.AddComponent<HomeManager> ();
		homeManager.playBtn = Button ("play", home, hands, false);
		homeManager.onlineBtn = Make ("online", home, 0, 0, false);
		Make ("in", Make ("score", home, 0, 0, false)).gameObject.AddComponent<Text> ();
		Transform ops = Make ("ops", home);
		ops.gameObject.AddComponent<OppsController> ().ins = new Sprite[] { Art ("sound"), Art ("muted") };
		Make ("in", ops).gameObject.AddComponent<Image> ();
		Transform ready = Button ("ready", Make ("tut", home, 0, 0, false), hands, false);
		homeManager.meCam = cam;
		homeManager.jarHand = hands;
		homeManager.candyMachine = machine;
		homeManager.bgUi = bg;
		homeManager.bgs = new Sprite[] { Art ("tutorial"), Art ("home") };

		Transform ongame = Make ("ongame", ui, 0, 0, false);
		Transform time = Make ("time", Make ("timer", ongame, 0, 0, false));
		Make ("txt", time).gameObject.AddComponent<Text> ();
		Transform lvl = Make ("lvl", ongame, 0, 0, false);
		Make ("txt", Make ("imge", lvl)).gameObject.AddComponent<Text> ();
		SetLvlUp setLvlUp = lvl.gameObject.AddComponent<SetLvlUp> ();
		setLvlUp.meAd = ui;
		setLvlUp.sfx = Sound (lvl, null);
		setLvlUp.iclip = Clip ("burst");
		Transform cont = Make ("continue", ongame, 0, 0, false);
		SetContinue setContinue = cont.gameObject.AddComponent<SetContinue> ();
		setContinue.sfx = Sound (cont, null);
		setContinue.iclip = Clip ("woosh");
		Transform objs = Make ("objs", cont);
		Transform cdwn = Make ("cdwn", Make ("cdwn", objs));
		cdwn.gameObject.AddComponent<Animator> ().enabled = false;
		TimeDown timeDown = cdwn.gameObject.AddComponent<TimeDown> ();
		timeDown.meHand = hands;
		timeDown.meMusic = music;
		Button ("goon", objs, ads, false);

		Transform endUi = Make ("endUi", ongame, 0, 0, false);
		SetEndUi setEndUi = endUi.gameObject.AddComponent<SetEndUi> ();
		setEndUi.sfx = Sound (endUi, null);
		setEndUi.spawn = Clip ("spawn");
		setEndUi.jsx = Clip ("jsx");
		setEndUi.sin = Make ("sin", endUi);
		SweetCounter counter = setEndUi.sin.gameObject.AddComponent<SweetCounter> ();
		counter.sin = setEndUi.sin.gameObject.AddComponent<Text> ();
		counter.sfx = Sound (setEndUi.sin, null);
		counter.snt = Clip ("count");
		setEndUi.point = Make ("point", endUi);
		Make ("in", setEndUi.point).gameObject.AddComponent<Text> ();
		setEndUi.newest = Make ("newest", endUi, 0, 0, false);
		setEndUi.lvl = Make ("lvl", endUi);
		setEndUi.lvl.gameObject.AddComponent<Text> ();
		setEndUi.home = Button ("home", endUi, hands, false);
		setEndUi.replay = Button ("restart", endUi, hands, false);
		setEndUi.burst = Make ("burst", endUi, 0, 0, false);

		Transform trbg = Make ("trbg", ui, 0, 0, false);
		trbg.gameObject.AddComponent<Animator> ();
		trbg.gameObject.AddComponent<HeadMenuBg> ().hand = hands;
		setLvlUp.menubg = trbg;
		Transform endbg = Make ("endbg", ui, 0, 0, false);

		Transform tand = Make ("tand", null, 0, 0, false);
		tand.gameObject.AddComponent<Animator> ();
		tand.gameObject.AddComponent<TutMan> ().playBtn = ready;
		homeManager.tand = tand;

		meHands.meCam = cam;
		meHands.meUi = ui;
		meHands.jars = jars;
		meHands.candyMachine = machine;
		meHands.bubble = Make ("bubble", templates);
		meHands.bgUi = bg;
		meHands.trbg = trbg;
		meHands.endbg = endbg;
		meHands.meLight = light;
		meHands.gtime = time;
		meHands.trash = trash;
		meHands.bgs = new Sprite[] { Art ("bg0"), Art ("bg1"), Art ("bg2"), Art ("bg3") };
		meHands.sfx = head.shakeSfx;
		meHands.ding = Clip ("ding");
		meHands.rgo = Clip ("go");
		meHands.meMusic = music;
	}

	/// <summary>A hand at x with its jar, the jar's cover, sweets and exit, and the jar's poses; returns the sweets.</summary>
	static Transform Hand (Transform hands, string name, float x, bool active) {
		Transform hand = Make (name, hands, x, 0, active);
		Transform jar = Make ("jar", hand);
		JarManager jarManager = jar.gameObject.AddComponent<JarManager> ();
		jarManager.shakeSfx = Sound (jar, "rattle");
		jarManager.shaking = Clip ("shaking");
		Transform jarhead = Make ("jarhead", jar);
		jarhead.gameObject.AddComponent<Animator> ();
		jarhead.gameObject.AddComponent<MeshRenderer> ();
		jarhead.gameObject.AddComponent<TheCover> ().meTime = hands;
		jarManager.sinj = Make ("sweets", jar);
		Transform exit = Make ("exit", jar);
		exit.gameObject.AddComponent<ExitController> ().sfx = Sound (exit, "exit");
		jarManager.pright = Pose ("pright", hand, 0, 0, -45);
		jarManager.pleft = Pose ("pleft", hand, 0, 0, 45);
		jarManager.pfront = Pose ("pfront", hand, 45, 0, 0);
		jarManager.pback = Pose ("pback", hand, -45, 0, 0);
		jarManager.shakePoint = Make ("shakePoint", hand);
		jarManager.zeroPoint = Make ("zeroPoint", hand);
		jarManager.endPoint = Make ("endPoint", hand);
		return jarManager.sinj;
	}

	static Transform Pose (string name, Transform hand, float x, float y, float z) {
		Transform pose = Make (name, hand);
		pose.localEulerAngles = new Vector3 (x, y, z);
		return pose;
	}

	static Transform Button (string name, Transform parent, Transform receiver, bool active) {
		Transform button = Make (name, parent, 0, 0, active);
		button.gameObject.AddComponent<ButtonController> ().receiver = receiver;
		return button;
	}

	static Transform Make (string name, Transform parent = null, float x = 0, float y = 0, bool active = true) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent;
		made.transform.localPosition = new Vector3 (x, y, 0);
		made.SetActive (active);
		return made.transform;
	}

	static AudioSource Sound (Transform owner, string clip) {
		AudioSource source = owner.gameObject.AddComponent<AudioSource> ();
		source.clip = clip == null ? null : Clip (clip);
		return source;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static Sprite Art (string name) {
		return new Sprite { name = name };
	}
}
