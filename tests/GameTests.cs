/*
 * Runs the game through its scenes and typed commands and checks what it stores, prints and shows.
 * Each test first calls Boot or sets up the same state by hand, because PlayerPrefs,
 * Time.timeScale, Engine.quit, the current directory and the console are static and shared between
 * tests. For the same reason the assembly turns off parallel tests. Commands go one by one to
 * Program.Command. The tests then read the results back from preferences, named objects and
 * printed text.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's jobs, played through the scenes that the start builds and with its typed commands.
public class GameTests {

	/// <summary>
	/// Song files are looked up in the data folder beside the test assembly, so they must be copied
	/// to the build output.
	/// </summary>
	static string Song(string name) {
		return Path.Combine(AppContext.BaseDirectory, "data", name);
	}

	/// <summary>
	/// Resets the shared state first so that nothing carries over from an earlier test. The song
	/// list is written after DeleteAll, or it would be cleared, and it is joined by ".,.":
	/// Boot("x", "y") stores "x.,.y", while Boot() stores the empty string. Scenes are registered
	/// before Engine.Load(1) starts level 1.
	/// </summary>
	static void Boot(params string[] songs) {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Engine.quit = false;
		Application.platform = RuntimePlatform.Android;
		Scenes.Register();
		PlayerPrefs.SetString("music_paths", string.Join(".,.", songs));
		Engine.Load(1);
	}

	static void Do(params string[] commands) {
		foreach (string command in commands) Program.Command(command);
	}

	/// <summary>
	/// Takes the first object with that name. It throws if the object or the component is absent,
	/// and that failure fails the test.
	/// </summary>
	static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	static string Text(string name) {
		return Find<TextMesh>(name).text;
	}

	/// <summary>
	/// The waits give each menu time to appear before its button is tapped.
	/// </summary>
	static void StartRun(string song) {
		Boot(song);
		Do("wait 2", "tap play_button_3D_text", "wait 1.5", "tap start_button");
	}

	// What a command prints, errors that the engine prints included.
	static string Printed(string command) {
		// Both writers are kept so the finally block restores them even if the command throws.
		// Output and errors both go into one writer, so engine errors show up in the result.
		TextWriter console = Console.Out, errors = Console.Error;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		Console.SetError(printed);
		try {
			Do(command);
		} finally {
			Console.SetOut(console);
			Console.SetError(errors);
		}
		return printed.ToString();
	}

	[Fact]
	public void ScanJoinsEveryMp3LoadsTheGameAndCountsFrames() {
		// Works in a temporary folder that is made the current directory, so the relative "C:\\"
		// folder the scan reads is created inside it. The finally block restores the old directory
		// before the folder is deleted.
		string work = Directory.CreateTempSubdirectory().FullName, home = Directory.GetCurrentDirectory();
		Directory.CreateDirectory(Path.Combine(work, "C:\\", "albums"));
		// notes.txt is there to show that files which are not mp3 are left out of the scan.
		foreach (string file in new[] { "a.mp3", "albums/b.mp3", "notes.txt" }) File.WriteAllText(Path.Combine(work, "C:\\", file), "");
		try {
			Directory.SetCurrentDirectory(work);
			PlayerPrefs.DeleteAll();
			Application.platform = RuntimePlatform.WindowsPlayer;
			Scenes.Register();
			Engine.Load(0);
			Engine.Frame();
			Assert.Equal("sahne01", Application.loadedLevelName);
			// Found paths join "C:\\" and the relative path with "/", and the nested file comes
			// first.
			Assert.Equal("C:\\/albums/b.mp3.,.C:\\/a.mp3", PlayerPrefs.GetString("music_paths"));
			Do("wait 3");
			Assert.Contains("30", GUI.labels);
		} finally {
			Directory.SetCurrentDirectory(home);
			Directory.Delete(work, true);
		}
	}

	[Fact]
	public void SongStartsAndItsSpectrumMovesTheMenu() {
		string[] songs = { Song("bas.mp3"), Song("ikinci.mp3"), Song("Ucuncu.MP3") };
		Boot(songs);
		Do("wait 0.1");
		AudioSource music = Camera.main.audio;
		string played = PlayerPrefs.GetString("calinan_sarki");
		Assert.Contains(played, songs);
		Assert.Equal(Path.GetFileNameWithoutExtension(played), Text("calinan_parca_3D_text"));
		Assert.Equal(Path.GetFileName(played), music.clip.name);
		// Expected lengths in seconds by position in songs, each allowing up to 0.2 seconds more.
		float seconds = new[] { 12f, 4f, 3f }[Array.IndexOf(songs, played)];
		Assert.InRange(music.clip.length, seconds, seconds + 0.2f);
		Assert.True(music.isPlaying);
		float loudest = 0;
		for (int i = 0; i < 30; i++) {
			Engine.Frame();
			float bass = PlayerPrefs.GetFloat("spectrum_data_0");
			// The menu object follows the bass value. For example, bass 0.1 gives z = 750 + 100 ×
			// 0.1 = 760, checked to 3 decimals.
			Assert.Equal(750 + 100 * bass, GameObject.Find("particul_kont").transform.localPosition.z, 3);
			loudest = Math.Max(loudest, bass);
		}
		Assert.True(loudest > 0.05f);

		// A failed load keeps the clip that was there and plays it again.
		AudioClip clip = music.clip;
		// While the music is paused, the bass value drops to zero.
		music.Pause();
		Do("wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetFloat("spectrum_data_0"));
		Find<game_maneger>("game_manager").StartCoroutine(Find<game_maneger>("game_manager").LoadMp3("/no/such/song.mp3"));
		Do("wait 0.1");
		Assert.Same(clip, music.clip);
		Assert.True(music.isPlaying);

		// The full edition chooses among all the songs, the last one too.
		bool last = false;
		// The pick is random, so the test boots up to 40 times until the last song comes up at
		// least once.
		for (int i = 0; i < 40 && !last; i++) {
			Boot("/no/first.mp3", "/no/last.mp3");
			Find<AdvertisementManager>("reklam").enabled = false;
			Engine.Frame();
			last = PlayerPrefs.GetString("calinan_sarki") == "/no/last.mp3";
		}
		Assert.True(last);

		// With no songs found the game starts on the main menu and picks none.
		Boot();
		// Printed captures errors as well, so an exception that the engine prints would fail this
		// check.
		Assert.DoesNotContain("Exception", Printed("wait 0.1"));
		Assert.Equal("menu01", Find<game_maneger>("game_manager").menu_durumu);
		Assert.Equal("", PlayerPrefs.GetString("calinan_sarki"));
	}

	[Fact]
	public void PlaylistRowsScrollSelectAndPlayOrOpenTheStore() {
		Boot(Song("bas.mp3"), Song("ikinci.mp3"), "/no/a title that is much longer than thirty characters.mp3", "/no/d.mp3", "/no/e.mp3", "/no/f.mp3");
		Do("wait 2", "tap play_button_3D_text", "wait 1.5");
		GameObject[] rows = GameObject.FindGameObjectsWithTag("playlist_item_3D_text");
		playlist_collider_object_script picker = Find<playlist_collider_object_script>("playlist_collider_object");
		Assert.Equal(6, rows.Length);
		// Titles are cut to their first 30 characters.
		Assert.Equal("a title that is much longer th", rows[2].GetComponent<TextMesh>().text);
		// Rows after the fourth get the Lite_paket name.
		Assert.Equal(new[] { false, false, false, false, true, true }, rows.Select(row => row.name == "playlist_item_3D_text(Lite_paket)"));
		Assert.Same(rows[0], picker.secili_sarki);
		Assert.Equal(Color.green, rows[0].renderer.material.color);

		Do("drag 20", "wait 1");
		// Scroll position after "drag 20". The selection moves to the next row, which turns green,
		// and the old row turns white.
		Assert.Equal(1.6f, Find<Transform>("playlist_kont").localPosition.y, 3);
		Assert.Same(rows[1], picker.secili_sarki);
		Assert.Equal(Color.green, rows[1].renderer.material.color);
		Assert.Equal(Color.white, rows[0].renderer.material.color);
		Do("tap song_test", "wait 0.1");
		Assert.Equal("ikinci.mp3", Camera.main.audio.clip.name);

		Do("drag 50", "wait 1");
		Assert.Same(rows[4], picker.secili_sarki);
		Assert.Equal(Color.red, rows[4].renderer.material.color);
		// A Lite_paket row is red, and tapping it prints the store address instead of loading a
		// song, so the clip stays the same.
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.valritec.audiopowerfull", Printed("tap song_test"));
		Assert.Equal("ikinci.mp3", Camera.main.audio.clip.name);

		Do("back");
		Assert.Empty(GameObject.FindGameObjectsWithTag("playlist_item_3D_text"));
		Assert.Equal("menu01", Find<game_maneger>("game_manager").menu_durumu);
	}

	[Fact]
	public void RunClimbsToTopSpeedAndEndsOnTheScorePage() {
		StartRun(Song("ikinci.mp3"));
		Assert.Equal(1, PlayerPrefs.GetInt("start"));
		Assert.Equal("Energy 5", Text("enerji_3d_text"));
		Assert.Equal("00", Text("score_3d_text"));
		Assert.Equal(Camera.main.audio.clip.length, PlayerPrefs.GetFloat("sarki_suresi"));
		Do("touch 0 400", "wait 2");
		Assert.Equal(0, Find<Transform>("arac_kont").localPosition.x);
		Assert.InRange(PlayerPrefs.GetFloat("akis_hizi"), 30, 45);
		Assert.True(Find<Renderer>("oyun_platform").materials[3].GetTextureOffset("_MainTex").y < 0);
		Do("wait 2");
		Assert.Equal(0, PlayerPrefs.GetInt("start"));
		Assert.Equal("score_sayfasi", Find<game_maneger>("game_manager").menu_durumu);
		// The final score is the score plus 5000 for each power point above 4. For example, score
		// 150 with power 5 gives 5150.
		Assert.Equal((PlayerPrefs.GetInt("score") + (PlayerPrefs.GetInt("power") - 4) * 5000).ToString(), Text("hesaplanan_score_3d_text"));
		Assert.Equal("25000", Text("hesaplanan_score_3d_text"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("dusman"));
	}

	[Fact]
	public void CubesHitOrPassTheCar() {
		StartRun(Song("bas.mp3"));
		dusman_yaratilis spawner = Find<dusman_yaratilis>("dusman_yaratilis");
		arac_01 car = Find<arac_01>("arac_02_kont");
		int rewards = 0, darks = 0;
		// Plays frames with the next cube's kind set, checking every hit against the rules, until done says so.
		Action<int, Func<bool>> play = (kind, done) => {
			// At most 150 frames; the assert after the loop fails if done never came true.
			for (int i = 0; i < 150 && !done(); i++) {
				int score = PlayerPrefs.GetInt("score"), power = PlayerPrefs.GetInt("power"), combo = car.combo;
				// The kind is set before every frame: 0 gave rewards and 1 took power, as the
				// checks below show.
				spawner.a = kind;
				Engine.Frame();
				if (PlayerPrefs.GetInt("score") != score) {
					// Each reward adds combo × 50 and raises combo. With combo 1 and then 2, that
					// is 50 + 100 = 150, as checked after two rewards.
					Assert.Equal(score + combo * 50, PlayerPrefs.GetInt("score"));
					Assert.Equal(combo + 1, car.combo);
					rewards++;
				}
				if (PlayerPrefs.GetInt("power") != power) {
					Assert.Equal(power - 1, PlayerPrefs.GetInt("power"));
					Assert.Equal(1, car.combo);
					darks++;
				}
			}
			Assert.True(done());
		};
		Do("touch 400 400");
		play(0, () => rewards == 2);
		Assert.Equal(3, car.combo);
		Assert.Equal("150", Text("score_3d_text"));
		// Moving the car sideways lets a cube pass, which resets combo to 1 without scoring.
		Do("touch 800 400");
		play(0, () => car.combo == 1);
		Assert.Equal(2, rewards);
		Do("touch 400 400");
		// Power 5 with one dark hit leaves 4, and the run ends. The final score is 150 + (4 − 4) ×
		// 5000 = 150.
		PlayerPrefs.SetInt("power", 5);
		play(1, () => darks == 1);
		Assert.Equal(0, PlayerPrefs.GetInt("start"));
		Assert.Equal("150", Text("hesaplanan_score_3d_text"));
	}

	[Fact]
	public void BackPausesAndTheMenusResumeEndOrQuit() {
		StartRun(Song("bas.mp3"));
		game_maneger game = Find<game_maneger>("game_manager");
		AudioSource music = Camera.main.audio;
		// Back pauses only after a delay: after 0.3 seconds the time scale is still 1, and by 0.6
		// seconds it is 0.
		Do("touch 0 400", "back", "wait 0.3");
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.3");
		Assert.Equal(0, Time.timeScale);
		Assert.False(music.isPlaying);
		float speed = PlayerPrefs.GetFloat("akis_hizi");
		Do("wait 1");
		Assert.Equal(speed, PlayerPrefs.GetFloat("akis_hizi"));
		Do("tap devam_3d_text");
		Assert.Equal(1, Time.timeScale);
		Assert.True(music.isPlaying);
		Assert.Equal("oyun_oynaniyor", game.menu_durumu);
		// A second back on the pause menu resumes play.
		Do("wait 1", "back", "wait 0.6", "back");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("oyun_oynaniyor", game.menu_durumu);
		// Leaving through the main menu ends the run, goes to the score page and sets time back to
		// 1.
		Do("wait 1", "back", "wait 0.6", "tap main_menu_3d_text");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("start"));
		Assert.Equal("score_sayfasi", game.menu_durumu);
		Assert.Equal("25000", Text("hesaplanan_score_3d_text"));
		Do("wait 1", "back");
		Assert.Equal("menu01", game.menu_durumu);
		// Back on the main menu quits.
		Do("wait 1", "back");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PaletteTintsTheCarTheMaterialsAndThePickup() {
		StartRun(Song("bas.mp3"));
		color_manager_script palette = Find<color_manager_script>("color_manager");
		Renderer sphere = Find<Renderer>("arac_02_kure");
		Do("touch 0 400", "wait 0.5");
		Color early = sphere.material.color;
		Do("wait 0.5");
		Assert.NotEqual(early, sphere.material.color);
		Assert.Equal(Find<arac_01>("arac_02_kont").anlik_renk, sphere.material.color);
		Assert.Equal(palette.anlik_renk, palette.dusman_cube_01.color);
		Assert.Equal(palette.anlik_renk, palette.IdigitalBold3.GetColor("_TintColor"));
		Assert.Equal(palette.anlik_renk_02, Find<Renderer>("oyun_platform").materials[0].color);

		// The second blend reaches its target colour before it steps on.
		float furthest = 0;
		// 90 frames, enough for the second blend value to reach 1.
		for (int i = 0; i < 90; i++) {
			Engine.Frame();
			furthest = Math.Max(furthest, palette.t_02);
		}
		Assert.True(furthest >= 0.999f);

		// The explosion point is at z 20. The pickup must appear between z 10 and 19.5 and be gone
		// 1.5 seconds later.
		GameObject place = new GameObject("patlama_yeri");
		place.transform.position = new Vector3(4, 0, 20);
		Find<oyun_platform>("oyun_platform").kutu_patladi(place.transform);
		Do("wait 0.1");
		GameObject pickup = GameObject.Find("odul_01(Clone)");
		Assert.InRange(pickup.transform.position.z, 10, 19.5f);
		Assert.Equal(palette.anlik_renk_02, pickup.light.color);
		Assert.Equal(palette.anlik_renk, pickup.transform.GetChild(0).GetChild(5).particleSystem.startColor);
		Do("wait 1.5");
		Assert.Null(GameObject.Find("odul_01(Clone)"));
	}
}
