// The scenes sahne00 and sahne01, built in code with the objects and fields that the scripts use, as the
// engine would load them. Screen pixel (x, y) sees world (x, y): the menus stand around the middle of the
// screen (400, 240), the game area at the bottom left, with the car steered from x 0 to 8.
using System.Linq;
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// These indices are what Engine.Load and a pending level choose between; Program.Start loads
	/// 0.
	/// </summary>
	public static void Register() {
		Engine.Register(0, "sahne00", BuildSahne00);
		Engine.Register(1, "sahne01", BuildSahne01);
	}

	static void BuildSahne00() {
		new GameObject("music_manager").AddComponent<MusicManegerScript00>().music_paths_array = new string[0];
		new GameObject("fps_display").AddComponent<FPSDisplayScript>().textStyle = new GUIStyle();
	}

	/// <summary>
	/// The parent is set before localPosition because the parent setter keeps the world position;
	/// setting it last would turn the given x, y, z from offsets into a world position. Example:
	/// menu01_kont at (74, 50, 39) under ekran at (400, 240, 0) ends at world (474, 290, 39).
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Text(string name, GameObject parent, float x, float y, string text) {
		GameObject go = Make(name, parent, x, y, 0);
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	/// <summary>
	/// A BoxCollider of the default size 1 makes a box reaching 0.5 each way from the world
	/// position, so a touch within that of play_button_3D_text at world (474, 290) hits it; where
	/// boxes overlap at a point, the ray takes the one with the lowest z.
	/// </summary>
	static GameObject Button(string name, GameObject parent, float x, float y, string text) {
		GameObject go = Text(name, parent, x, y, text);
		go.AddComponent<BoxCollider>();
		return go;
	}

	static void Paint(GameObject go, params Material[] materials) {
		go.AddComponent<Renderer>().sharedMaterials = materials;
	}

	static GameObject Cube(string name, Material material) {
		GameObject cube = new GameObject(name);
		cube.tag = "dusman";
		cube.AddComponent<dusman_cube_01>().mermi_mesafe = -10;
		cube.AddComponent<BoxCollider>();
		Paint(cube, material);
		// The cube leaves the scene list before Load awakens the objects built, so the prefab
		// itself gets no Awake or Start; only copies made by Instantiate run.
		return Engine.Prefab(cube);
	}

	static void BuildSahne01() {
		// The tag lets Camera.main find this object, and its AudioSource is what the show command
		// reports as the song.
		GameObject camera = Make("Main Camera", null, 400, 240, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		AudioListener listener = camera.AddComponent<AudioListener>();
		new GameObject("reklam").AddComponent<AdvertisementManager>();

		// Each material is one instance shared by reference: cubeMaterial goes to the first cube
		// prefab and to the palette, textMaterial to the row prefab and to the palette, and clones
		// copy the reference to the array that holds it.
		Material cubeMaterial = new Material { name = "dusman_cube_01" }, textMaterial = new Material { name = "IdigitalBold3" };
		GameObject click = Engine.Prefab(new GameObject("renklikutularadeyme_audio"));
		GameObject rowPrefab = Text("playlist_item_3D_text", null, 0, 0, "");
		rowPrefab.tag = "playlist_item_3D_text";
		Paint(rowPrefab, textMaterial);
		rowPrefab.AddComponent<playlist_item>();
		Engine.Prefab(rowPrefab);
		GameObject odulPrefab = new GameObject("odul_01");
		odulPrefab.AddComponent<Light>();
		odulPrefab.AddComponent<odul_01>().mermi_mesafe = -10;
		// The reward prefab carries a particle system child with six particle children of its own;
		// Prefab takes all eight objects out of the scene recursively.
		GameObject sparks = Make("odul_particles", odulPrefab, 0, 0, 0);
		sparks.AddComponent<ParticleSystem>();
		for (int i = 0; i < 6; i++) Make("odul_particles_" + i, sparks, 0, 0, 0).AddComponent<ParticleSystem>();
		Engine.Prefab(odulPrefab);
		GameObject ecoPrefab = new GameObject("eco_cube");
		Paint(Make("eco_cube_mesh", ecoPrefab, 0, 0, 0), new Material());
		Engine.Prefab(ecoPrefab);

		GameObject screen = Make("ekran", null, 400, 240, 0);
		GameObject menu01 = Make("menu01_kont", screen, 74, 50, 39);
		Button("play_button_3D_text", menu01, 0, 0, "Play");
		Button("options_button_3D_text", menu01, 0, -3, "Options");
		Button("credits_button_3D_text", menu01, 0, -6, "Credits");
		// menu02 sits at world (298, 75, 79): Start at (308, 75), Test at (308, 72), and the
		// trigger box at (288, 65, 69) with half sizes 1, 0.2 and 2.
		GameObject menu02 = Make("menu02_kont", screen, -102, -165, 79);
		GameObject playlist = Make("playlist_kont", menu02, 0, 0, 0);
		Button("start_button", menu02, 10, 0, "Start");
		Button("song_test", menu02, 10, -3, "Test");
		GameObject selection = Make("playlist_collider_object", menu02, -10, -10, -10);
		BoxCollider selectionBox = selection.AddComponent<BoxCollider>();
		selectionBox.isTrigger = true;
		selectionBox.size = new Vector3(2, 0.4f, 4);
		// The pause and score menus share world (420, 250, 5); the pause buttons are at (420, 250)
		// and (420, 247), and the score total has no collider, so it never takes a tap.
		GameObject pause = Make("pause_menu_kont", screen, 20, 10, 5);
		Button("devam_3d_text", pause, 0, 0, "Continue");
		Button("main_menu_3d_text", pause, 0, -3, "Main menu");
		GameObject scoreMenu = Make("score_menu_kont", screen, 20, 10, 5);
		GameObject total = Text("hesaplanan_score_3d_text", scoreMenu, 0, 0, "0");
		GameObject title = Text("calinan_parca_3D_text", screen, 80, -45, "");
		GameObject score = Text("score_3d_text", null, -6.7f, 8, "00");
		GameObject energy = Text("enerji_3d_text", null, 7, 8, "Energy 5");

		// Under the area at z -279.8521 the track stands at world (4, -1, -229.8521) and the car
		// at (4, 0, -277.8521).
		GameObject area = Make("oyun_ana_kont", null, 0, 0, -279.8521f);
		GameObject track = Make("oyun_platform", area, 4, -1, 50);
		Paint(track, Enumerable.Range(0, 6).Select(i => new Material()).ToArray());
		GameObject carHolder = Make("arac_kont", area, 4, 0, 2);
		GameObject car = Make("arac_02_kont", carHolder, 0, 0, 0);
		BoxCollider carBox = car.AddComponent<BoxCollider>();
		carBox.isTrigger = true;
		// The car's trigger reaches 1.5 each way in x and y and 2 in z, and Engine reports
		// OnTriggerEnter and OnTriggerExit against any collider whose box overlaps it.
		carBox.size = new Vector3(3, 3, 4);
		Paint(Make("arac_02_kure", car, 0, 0, 0), new Material());

		GameObject manager = new GameObject("game_manager");
		game_maneger game = manager.AddComponent<game_maneger>();
		game.calinan_parca_3D_text = title;
		game.menu01_kont = menu01;
		game.menu02_kont = menu02;
		game.playlist_item_3D_text = rowPrefab;
		game.playlist_kont = playlist;
		game.renklikutularadeyme_audio = click;
		game.playlist_collider_object = selection;
		game.oyun_ana_kont = area;
		game.pause_menu_kont = pause;
		game.oyun_platform = track;
		game.arac_01 = car;

		selection.AddComponent<playlist_collider_object_script>().game_maneger = manager;

		GameObject colors = new GameObject("color_manager");
		color_manager_script palette = colors.AddComponent<color_manager_script>();
		// Twelve colors from i / 11: i = 0 gives (0, 1, 0), i = 3 gives (3/11, 8/11, 0), i = 11
		// gives (1, 0, 1), with blue cycling 0, 0.5, 1 by i % 3.
		palette.renk = Enumerable.Range(0, 12).Select(i => new Color(i / 11f, 1 - i / 11f, i % 3 / 2f)).ToArray();
		palette.renk_02 = new[] { Color.white, new Color(0.2f, 0.4f, 1), new Color(1, 0.5f, 0) };
		palette.platform = track;
		palette.dusman_cube_01 = cubeMaterial;
		palette.IdigitalBold3 = textMaterial;

		oyun_platform platform = track.AddComponent<oyun_platform>();
		platform.platform = track;
		platform.game_manager = manager;
		platform.arac_kont = carHolder;
		platform.oyun_ana_kont = area;
		platform.odul_01 = odulPrefab;
		platform.score_menu_kont = scoreMenu;
		platform.akis_hizi = 25;
		platform.max_akis_hizi = 50;
		platform.arac_02_kont = car;
		platform.hesaplanan_score_3d_text = total;

		arac_01 driver = car.AddComponent<arac_01>();
		driver.oyun_platform = track;
		// Text builds these in the scene and Prefab takes them out again, so they exist only as
		// originals for copies.
		driver.yol_uzeri_3d_text_combo = Engine.Prefab(Text("yol_uzeri_3d_text_combo", null, 0, 0, ""));
		driver.eklenen_score_3d_text = Engine.Prefab(Text("eklenen_score_3d_text", null, 0, 0, ""));
		driver.enerji_3d_text = energy;
		driver.renklikutularadeyme_audio = click;
		driver.beyazkutulara_deydi_audio = Engine.Prefab(new GameObject("beyazkutulara_deydi_audio"));
		driver.atribircan_audio = Engine.Prefab(new GameObject("atribircan_audio"));
		driver.score_3d_text = score;
		driver.odul_part_01 = Engine.Prefab(new GameObject("odul_part_01"));

		dusman_yaratilis spawner = Make("dusman_yaratilis", null, 4.9f, 0, 30).AddComponent<dusman_yaratilis>();
		spawner.dusman_cube_01 = Cube("dusman_cube_01", cubeMaterial);
		// The second cube gets its own black material, not the shared cubeMaterial.
		spawner.dusman_cube_01_siyah = Cube("dusman_cube_01_siyah", new Material { color = Color.black });
		spawner.dusman_yaratilis_effect = Engine.Prefab(new GameObject("dusman_yaratilis_effect"));

		spectrum bands = new GameObject("spectrum").AddComponent<spectrum>();
		bands.A_listener = listener;
		bands.particul_kont = Make("particul_kont", null, 0, 0, 750);
		bands.eco_cube = ecoPrefab;
		bands.logo02 = Make("logo02", null, 18, 20, 30);
		bands.enerji_3d_text = energy;
		bands.score_3d_text = score;
		bands.eco_sag_ana_kont = Make("eco_sag_ana_kont", null, 10, 0, 0);
		bands.eco_sol_ana_kont = Make("eco_sol_ana_kont", null, -2, 0, 0);
		// Both eco arrays have one slot, left null here.
		bands.eco_sag_dizi = new GameObject[1];
		bands.eco_sol_dizi = new GameObject[1];
		bands.color_manager = colors;

		GameObject smoke = Make("poisonSmoke", null, 4, 0, 60);
		smoke.AddComponent<ParticleSystem>();
		smoke.AddComponent<poisonSmoke_script>();
	}
}
