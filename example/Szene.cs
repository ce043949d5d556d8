/*
 * Creates every object of the book's scene in code and wires them together by setting fields.
 * Objekt is the single factory: it names, parents and places an object on the y = 0 plane and adds
 * parts by letter code; Reihe lays out numbered rows, and Seite makes a page that Geraet can find
 * or lose by name. Aufbauen builds the cameras and master objects, a disabled Prefabs holder, then
 * page after page, and finally hands the pages to MasterSkript. AddComponent on an active object
 * sends Awake and OnEnable at once, so a field set after its component is added is still unset
 * when those run.
 */
using System.Linq;
using UnityEngine;

// The book's scene as ../shared/scene.md lists it, which Unity would read from the scene file. A world unit
// is a screen pixel: the ARCamera looks down, so the point (x, z) lies under the screen point (x, y).
public static class Szene
{
	/// <summary>
	/// Letters in teile add parts: R a Renderer, A an AudioSource, P a ParticleSystem, C a solid
	/// box and T a trigger box, each box breite by 10 by tiefe; other letters add nothing. The
	/// parent is set before the position, so x and z stay world coordinates under any parent.
	/// </summary>
	static GameObject Objekt(string name, GameObject parent, float x = 0, float z = 0, string teile = "", float breite = 40, float tiefe = 40)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, 0, z);
		foreach (char teil in teile)
		{
			if (teil == 'R') g.AddComponent<Renderer>();
			if (teil == 'A') g.AddComponent<AudioSource>();
			if (teil == 'P') g.AddComponent<ParticleSystem>();
			if (teil == 'C' || teil == 'T')
			{
				BoxCollider box = g.AddComponent<BoxCollider>();
				box.size = new Vector3(breite, 10, tiefe);
				box.isTrigger = teil == 'T';
			}
		}
		return g;
	}

	static GameObject Seite(string name)
	{
		// The target's TrackableName equals the object name, which is what Geraet's found and lost
		// commands match.
		GameObject seite = Objekt(name, null, 0, 0, "A");
		seite.AddComponent<ImageTargetBehaviour>().TrackableName = name;
		return seite;
	}

	/// <summary>
	/// Every clip lasts one second and is stored under its own name, in the order given.
	/// </summary>
	static void Animationen(GameObject g, params string[] clips)
	{
		Animation animation = g.AddComponent<Animation>();
		foreach (string clip in clips)
			animation.AddClip(new AnimationClip { name = clip, length = 1 }, clip);
	}

	static AudioClip Ton(string name) { return new AudioClip { name = name }; }
	static Texture2D Bild() { return new Texture2D(100, 100, TextureFormat.RGB24, false); }

	/// <summary>
	/// Numbers start at 1 and step along x: Reihe("Cube", muenzen, 5, 120, 100, 700, "RC") makes
	/// Cube1 at x 120 up to Cube5 at x 520, all at z 700; a step of 0 stacks the whole row on one
	/// point.
	/// </summary>
	static GameObject[] Reihe(string name, GameObject parent, int anzahl, float x, float schritt, float z, string teile)
	{
		return Enumerable.Range(1, anzahl).Select(i => Objekt(name + i, parent, x + (i - 1) * schritt, z, teile)).ToArray();
	}

	static TouchToDestroy Schilde(GameObject seite)
	{
		TouchToDestroy touch = seite.AddComponent<TouchToDestroy>();
		// Fourteen signs in two rows of seven, x 80 to 560: Schild1 to Schild7 at z 650, Schild8
		// to Schild14 at z 400, where Schild8 lands at 80 + (8 - 8) * 80 = 80.
		touch.schilder = Reihe("Schild", seite, 7, 80, 80, 650, "RC").Concat(Enumerable.Range(8, 7).Select(i => Objekt("Schild" + i, seite, 80 + (i - 8) * 80, 400, "RC"))).ToArray();
		touch.clip = Ton("Zerschlagen");
		return touch;
	}

	public static void Aufbauen()
	{
		GameObject arCamera = Objekt("ARCamera", null);
		// Height 1000 keeps the camera above everything at y 0, and its x and z of zero make each
		// screen point equal the world x and z below it. Being the first camera created, it is the
		// one Camera.main returns.
		arCamera.transform.position = new Vector3(0, 1000, 0);
		arCamera.AddComponent<Camera>();
		arCamera.AddComponent<DataSetLoadBehaviour>();
		GUINoTracking noTracking = arCamera.AddComponent<GUINoTracking>();
		noTracking.icon = Bild();
		noTracking.eltern = Bild();
		noTracking.dlbutton = Bild();
		noTracking.noneskin = new GUISkin();
		noTracking.markerURL = "http://localhost/sharky/marker.pdf";
		arCamera.AddComponent<GUIInstruktion>().startgui = true;
		arCamera.AddComponent<GUIScreenshot>().screenbuttontex = Bild();

		GameObject eltern = Objekt("Anchor Parenting", null);
		GameObject master = Objekt("MasterSkript", null);
		master.AddComponent<KaufePaket>().parentingCheck = eltern;
		MasterSkript skript = master.AddComponent<MasterSkript>();

		GameObject viewport = Objekt("ViewportCamera", null);
		viewport.AddComponent<Camera>();
		UIViewport ui = viewport.AddComponent<UIViewport>();
		ui.sourceCamera = arCamera.camera;

		Objekt("LevelLaden", null).AddComponent<LoadLevelProgressbar>().levelName = "SharkyGameStandAlone";

		GameObject prefabs = Objekt("Prefabs", null);
		// Deactivated before its children are made, so Stern and OlofModell get no Awake or
		// OnEnable and are skipped by GameObject.Find and FindObjectsOfType; Stern is the template
		// SpawnMen is given.
		prefabs.SetActive(false);
		GameObject stern = Objekt("Stern", prefabs);
		GameObject olof = Objekt("OlofModell", stern, 0, 0, "RTAP", 1, 1);
		// The scale is read whenever the box is measured, so the 1 by 10 by 1 box becomes 0.06 by
		// 0.6 by 0.06 in the world.
		olof.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
		olof.AddComponent<Rigidbody>();
		Animationen(olof, "Idle3");
		olof.AddComponent<Olofkollision>().catching = Ton("Platsch");
		olof.AddComponent<Olofanimation>();

		// Muenzensammeln
		GameObject muenzen = Seite("Muenzensammeln");
		muenzen.AddComponent<DefaultHandler>();
		muenzen.AddComponent<GUIMuenzen>();
		muenzen.AddComponent<DragMe>();
		GameObject[] cubes = Reihe("Cube", muenzen, 5, 120, 100, 700, "RC");
		GameObject truhe = Objekt("Truhe", muenzen, 320, 300, "TA", 120, 80);
		GameObject[] platzhalter = Reihe("Platzhalter", muenzen, 5, 280, 20, 300, "");
		// Each of the five placeholders, x 280 to 360 in steps of 20, gets a child dummy with a
		// Renderer at its own point.
		foreach (GameObject p in platzhalter) Objekt("dummy", p, p.transform.position.x, 300, "R");
		DestroyCollision destroy = truhe.AddComponent<DestroyCollision>();
		destroy.muenzen = cubes;
		destroy.platzhalter = platzhalter;
		destroy.click = Ton("Klick");

		// Hausreperatur
		GameObject haus = Seite("Hausreperatur");
		haus.AddComponent<DefaultHandler>();
		haus.AddComponent<DragHolz>().click = Ton("Klick");
		Objekt("PartikeleffektHaufen", haus, 150, 300, "P");
		Objekt("PartikeleffektHaus", haus, 480, 300, "P");
		GameObject[] kaputt = Reihe("BrettKaputt", haus, 7, 100, 70, 750, "RC");
		GameObject[] neu = Reihe("Brettneu", haus, 6, 100, 80, 600, "RC");
		GameObject haufen = Objekt("Haufen", haus, 150, 300, "T", 120, 100);
		Destroyfeuerholz feuer = haufen.AddComponent<Destroyfeuerholz>();
		feuer.brokenplanks = kaputt;
		// Seven pieces of firewood all stacked on the heap at 150, 300, since the step is 0; the
		// six repair planks below stack on the hole the same way.
		feuer.feuerholz = Reihe("Feuerholz", haufen, 7, 150, 0, 300, "R");
		GameObject loch = Objekt("Loch", haus, 480, 300, "TA", 100, 100);
		Repaircollision repair = loch.AddComponent<Repaircollision>();
		repair.usablerepairplanks = neu;
		repair.repairplanks = Reihe("Reparatur", loch, 6, 480, 0, 300, "R");
		repair.feuerholzobject = haufen;
		repair.sound = Ton("Hammer");

		// SchildeSortieren
		GameObject sortieren = Seite("SchildeSortieren");
		sortieren.AddComponent<SchildeTrackableEventHandler>().musik = Ton("Musik");
		sortieren.AddComponent<GUISchilderSortieren>();
		DragSchilder drag = sortieren.AddComponent<DragSchilder>();
		drag.click = Ton("Klick");
		drag.drop = Ton("Drop");
		// Shields and slots are both named Object1 to Object7, but the shields sit under an extra
		// Schilde object, so a path tells them apart: SchildeSortieren/Schilde/Object1 is a
		// shield, SchildeSortieren/Object1 a slot.
		drag.shieldlist = Reihe("Object", Objekt("Schilde", sortieren), 7, 80, 80, 700, "RC");
		drag.platzhalterschilde = Reihe("Object", sortieren, 7, 80, 80, 300, "RT");
		foreach (GameObject platz in drag.platzhalterschilde) platz.AddComponent<Schildcollider>();

		// SchildeTruemmern, Puzzle
		GameObject truemmern = Seite("SchildeTruemmern");
		truemmern.AddComponent<SoundTrackableEventHandler>();
		// Both pages get their own fourteen signs and TouchToDestroy; only the event handler
		// differs.
		Schilde(truemmern);
		GameObject puzzle = Seite("Puzzle");
		puzzle.AddComponent<DefaultTrackableEventHandler>();
		Schilde(puzzle);

		// KammSenso
		GameObject kammsenso = Seite("KammSenso");
		kammsenso.AddComponent<KammSensoTrackableEventHandler>();
		kammsenso.AddComponent<GUIKammSenso>();
		// Five combs at z 500, each with a box a ray can hit, its own sound and particles.
		kammsenso.AddComponent<TouchtoPlaySounds>().kaemme = Reihe("Kamm", kammsenso, 5, 120, 100, 500, "RCAP");

		// Woelfe
		GameObject woelfe = Seite("Woelfe");
		woelfe.AddComponent<WoelfeTrackableEventHandler>();
		WoelfeVertreiben vertreiben = woelfe.AddComponent<WoelfeVertreiben>();
		Objekt("WolfKamm1", woelfe, 200, 300, "RC");
		Objekt("WolfKamm2", woelfe, 440, 300, "RC");
		// The wolves get only a Renderer, so no ray stops on them; only the two WolfKamm boxes can
		// be hit.
		vertreiben.woelfe = Reihe("Wolf", woelfe, 3, 200, 120, 650, "R");
		vertreiben.sound = Ton("Heulen");
		vertreiben.kamm1 = Ton("Kamm1");
		vertreiben.kamm2 = Ton("Kamm2");

		// Segeln
		GameObject segeln = Seite("Segeln");
		EventHandlerOffset offset = segeln.AddComponent<EventHandlerOffset>();
		offset.pfeil = Objekt("Pfeil", segeln, 100, 400, "R");
		GameObject karte = Objekt("Karte", segeln);
		// Ship and Startposition share the point 100, 300 under Karte; the goal trigger is at 540,
		// 300.
		GameObject schiff = Objekt("Schiff", karte, 100, 300, "RC");
		schiff.AddComponent<Segeln>().startpositioncube = Objekt("Startposition", karte, 100, 300);
		schiff.AddComponent<DragBoat>();
		Objekt("Ziel", karte, 540, 300, "T", 80, 80).AddComponent<ZielEntered>();
		// A second Karte nested in the first holds water and island, so the island's path is
		// Segeln/Karte/Karte/Insel; its 120 by 200 trigger spans x 260 to 380, across the straight
		// line from ship to goal.
		GameObject karte2 = Objekt("Karte", karte);
		Objekt("Wasser", karte2, 320, 480, "R").AddComponent<ChangeOffset>();
		Objekt("Insel", karte2, 320, 300, "RT", 120, 200).AddComponent<CollideWithLand>();

		// SeilDurchschneiden
		GameObject seil = Seite("SeilDurchschneiden");
		seil.AddComponent<SeilTrackableEventHandler>();
		seil.AddComponent<GUISeilDurchschneiden>();
		SeilSchneiden schneiden = seil.AddComponent<SeilSchneiden>();
		// Only the shark has a collider, 100 by 100 at 320, 500; the phase objects below share
		// 320, 300 without one.
		schneiden.sharky = Objekt("Hai", seil, 320, 500, "RC", 100, 100);
		Animationen(schneiden.sharky, "SHARKYGREIFTSEIL", "SCHNEIDEN", "SEILISTDURCH");
		schneiden.phase1 = Objekt("Phase1", seil, 320, 300, "R");
		schneiden.phase2 = Objekt("Phase2", seil, 320, 300, "R");
		schneiden.phase3 = Objekt("Phase3", seil, 320, 300, "R");
		schneiden.phase4p1 = Objekt("Phase4Teil1", seil, 320, 300, "R");
		schneiden.phase4p2 = Objekt("Phase4Teil2", seil, 320, 300, "R");
		schneiden.messer = Objekt("Messer", seil, 320, 500, "P");
		schneiden.clip = Ton("Schneiden");
		Objekt("Wasser", seil, 320, 480, "R").AddComponent<ChangeOffset>();

		// MannUeberBord
		GameObject mann = Seite("MannUeberBord");
		OlofEventHandler olofHandler = mann.AddComponent<OlofEventHandler>();
		OlofGUI olofGUI = mann.AddComponent<OlofGUI>();
		GameObject cube = Objekt("Cube", mann, 320, 300, "RC");
		cube.AddComponent<MoveObject>().einhornCube = Objekt("Start", mann, 320, 300);
		GameObject spawner = Objekt("Spawner", mann, 320, 480);
		SpawnMen spawn = spawner.AddComponent<SpawnMen>();
		spawn.stern = stern;
		spawn.einhorn = cube;
		spawn.amountOfStars = 1;
		spawn.starsForWin = 2;
		spawn.minSpawndistance = 100;
		Objekt("Wasser", mann, 320, 480, "R").AddComponent<ChangeOffset>();
		olofHandler.spawner = olofGUI.spawner = spawner;
		olofHandler.einhorn = cube;
		olofHandler.hintergrundmusik = Ton("Meer");

		// Einleger, Gesten, Winkt
		GameObject einleger = Seite("Einleger");
		einleger.AddComponent<EventHandlerSharkyGesten>();
		// Einleger and Gesten carry the same three clips; Winkt below has its own three.
		Animationen(Objekt("Hai", einleger, 320, 600, "R"), "Winken", "Lachen", "Springen");
		GameObject einlegerSchiff = Objekt("Schiff", einleger, 320, 300, "RC", 100, 60);
		einlegerSchiff.AddComponent<RotateSchiff>();
		TexChange tex = einlegerSchiff.AddComponent<TexChange>();
		tex.texture_low = Bild();
		tex.texture_low_bump = Bild();
		// UIViewport's corners come from objects on the Einleger page: ObenLinks maps to screen
		// point 100, 800 and UntenRechts to 540, 200, with y counted upward.
		ui.topLeft = Objekt("ObenLinks", einleger, 100, 800).transform;
		ui.bottomRight = Objekt("UntenRechts", einleger, 540, 200).transform;
		GameObject gesten = Seite("Gesten");
		gesten.AddComponent<EventHandlerSharkyGesten>();
		Animationen(Objekt("Hai", gesten, 320, 600, "R"), "Winken", "Lachen", "Springen");
		GameObject winkt = Seite("Winkt");
		winkt.AddComponent<EventHandlerSharkyWinkt>();
		Animationen(Objekt("Hai", winkt, 320, 600, "R"), "Hallo", "Winkt", "Tschuess");

		// Schreien, Geraeusche
		GameObject schreien = Seite("Schreien");
		schreien.AddComponent<SoundTrackableEventHandler>();
		schreien.AddComponent<GUITon>();
		schreien.AddComponent<AnschreienLuB>();
		// Leif and Bjarni get boxes so AnschreienLuB's ray finds them, plus the Animation and
		// AudioSource it plays; tap 200 400 lands on Leif.
		Animationen(Objekt("Leif", schreien, 200, 400, "RCA"), "LeifSchimpft");
		Animationen(Objekt("Bjarni", schreien, 440, 400, "RCA"), "BjarniSchimpft");
		foreach (string name in new[] { "GeraeuscheEinsTeil1", "GeraeuscheEinsTeil2", "GeraeuscheZwei" })
		{
			GameObject geraeusche = Seite(name);
			geraeusche.AddComponent<SoundTrackableEventHandler>();
			geraeusche.AddComponent<GUITon>();
			Objekt("Modell", geraeusche, 320, 480, "R");
		}

		// Seite, NeueSzene
		GameObject seite = Seite("Seite");
		seite.AddComponent<NoTargetTrackableEventHandler>();
		seite.AddComponent<GUINoTarget>();
		Objekt("Modell", seite, 320, 480, "R").AddComponent<StartParticle>().gmObj = Objekt("Funken", seite, 320, 480, "P");
		GameObject neueSzene = Seite("NeueSzene");
		neueSzene.AddComponent<NoTargetTrackableEventHandler>();
		// NewSceneObject names the object built above that holds the LoadLevelProgressbar.
		neueSzene.AddComponent<GUINewScene>().NewSceneObject = "LevelLaden";
		Objekt("Modell", neueSzene, 320, 480, "R");

		// Set last, once every page exists; MasterSkript was added near the start, so these fields
		// were not yet set when its Awake and OnEnable were sent.
		skript.einleger = einleger;
		// Find matches by name among active objects in creation order; each of these page names is
		// used once, so each call finds its page.
		skript.geraeusche1 = GameObject.Find("GeraeuscheEinsTeil1");
		skript.geraeusche2 = GameObject.Find("GeraeuscheEinsTeil2");
		skript.geraeusche3 = GameObject.Find("GeraeuscheZwei");
		skript.hausre = haus;
		skript.kammsenso = kammsenso;
		skript.mannUeberBoard = mann;
		skript.muenzenSammeln = muenzen;
		skript.schildeSort = sortieren;
		skript.schildeTruem = truemmern;
		skript.schreien = schreien;
		skript.segeln = segeln;
		skript.seildurch = seil;
		skript.sharkyGesten = gesten;
		skript.sharkyWinkt = winkt;
		skript.woelfe = woelfe;
	}
}
