/*
 * Runs the menus, song choice and pause flow of a Unity scene. It moves menu containers on and off
 * screen with iTween and tracks the current screen in the menu_durumu string. Start splits a
 * stored list of song paths, picks one at random and passes it to LoadMp3, which loads the file
 * into the main camera's AudioSource and animates its title. Each frame, menu_kontrol treats a
 * touch as a tap when it ends on the object it began on, then dispatches on that object's name in
 * menu_buton_switch. It also scrolls the playlist while playlist_kont_scroll is set. menu02_on
 * builds the playlist items and menu02_off destroys them by tag, so the two are used as a pair.
 */
using UnityEngine;
using System.Collections;

public class game_maneger : MonoBehaviour {
	
	/// <summary>
	/// Song paths taken from the "music_paths" preference; their count sets the playlist spacing,
	/// scroll limits and some tween times.
	/// </summary>
	public string[] music_paths_array;
	
	/// <summary>
	/// The values set in this class are "menu01", "menu02", "oyun_oynaniyor" and
	/// "oyun_duraklatildi". The Escape switch also has a "score_sayfasi" case.
	/// </summary>
	public string menu_durumu = string.Empty;
	
	public GameObject calinan_parca_3D_text,menu01_kont,menu02_kont,gecici_object,playlist_item_3D_text,playlist_kont,renklikutularadeyme_audio,playlist_collider_object,
	oyun_platform_kont,oyun_ana_kont,pause_menu_kont,oyun_platform,arac_01;
	
	public iTween.EaseType easing_type;
	
	public bool  playlist_kont_scroll;
	
	public AudioClip[] yuklenen_clipler;
	
	// Use this for initialization
	void Start () {
		
		// This class resets "start" to 0 here and sets it to 1 only in the start_button case, so
		// it marks whether play has begun since the scene loaded.
		PlayerPrefs.SetInt("start",0);
		
		menu01_on();
		
		if(Application.loadedLevelName == "sahne01"){
			// Paths are stored joined by ".,.". For example "a.mp3.,.b.mp3" splits into two
			// entries, and RemoveEmptyEntries turns an empty preference into an empty array.
			string[] strSplit = new string[] { ".,." };
			string liste = PlayerPrefs.GetString("music_paths");
			
			music_paths_array = liste.Split(strSplit,System.StringSplitOptions.RemoveEmptyEntries);
	
			// With no songs found there is nothing to pick or load.
			if(music_paths_array.Length == 0){
				return;
			}
			// Relies on a scene object named "reklam" carrying an AdvertisementManager, whose
			// enabled flag chooses the ad-supported edition.
			if(GameObject.Find("reklam").GetComponent<AdvertisementManager>().enabled){
				// Ad-supported edition picks only from the first three songs; Mathf.Min keeps the
				// range valid when fewer than three are listed.
				PlayerPrefs.SetString("calinan_sarki",music_paths_array[Random.Range(0,Mathf.Min(3,music_paths_array.Length))]);
			} else {
				// Random.Range with ints excludes the upper bound, so Length lets every song be picked.
				PlayerPrefs.SetString("calinan_sarki",music_paths_array[Random.Range(0,music_paths_array.Length)]);
			}
			// Loads the path just saved under "calinan_sarki", so the stored choice and the
			// playing song match.
			StartCoroutine(LoadMp3(PlayerPrefs.GetString("calinan_sarki")));
		}
	}
	
	// Update is called once per frame
	void Update () {
		menu_kontrol();
		StartCoroutine(OnGUI_manuel());
	}
	
	IEnumerator OnGUI_manuel() {
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			switch (menu_durumu){
				case "menu01":
					Application.Quit();
					break;
				case "menu02":
					menu02_off();
					menu01_on();
					break;
				case "oyun_oynaniyor":
          iTween.MoveTo(pause_menu_kont, iTween.Hash("position",new Vector3(0,0,0),"time",0.5f,"isLocal", true,"easetype",easing_type));
          iTween.RotateTo(pause_menu_kont, iTween.Hash("rotation",new Vector3(0,0,0),"time",0.5f,"isLocal", true,"easetype",easing_type));
					// The wait comes before Time.timeScale is set to 0. WaitForSeconds runs on
					// scaled time, so freezing time first would stall the wait.
					yield return new WaitForSeconds(0.5f);
					Time.timeScale = 0;
					menu_durumu = "oyun_duraklatildi";
					Camera.main.GetComponent<AudioSource>().Pause();
		
					break;
				case "oyun_duraklatildi":
					// Time is restored before the tweens start. The hide position and rotation are
					// the same ones the devam_3d_text and main_menu_3d_text buttons use.
					Time.timeScale = 1;
					menu_durumu = "oyun_oynaniyor";
					Camera.main.GetComponent<AudioSource>().Play();
					iTween.MoveTo(pause_menu_kont, iTween.Hash("position",new Vector3(20,10,5),"time",0.5f,"isLocal", true,"easetype",easing_type));
					iTween.RotateTo(pause_menu_kont, iTween.Hash("rotation",new Vector3(120,235,45),"time",0.5f,"isLocal", true,"easetype",easing_type));
					break;
				case "score_sayfasi":
					oyun_platform.GetComponent<oyun_platform>().game_over();
					break;
			}
		}

	}
	  
	public IEnumerator LoadMp3(string url) {

		// Saved before the path is rewritten, so the preference keeps the raw file path, not the
		// URL.
		PlayerPrefs.SetString("calinan_sarki",url);
		if( Application.platform == RuntimePlatform.WindowsEditor) {
		  url = "file://" + url.Replace("\\","/");
		} else {
		  url = "file:///" + url.Replace("\\","/");
		}
		
	  // The title is the file name with ".mp3" removed in each of four letter cases; "Song.Mp3"
	  // gives "Song".
	  string sarki_adi = new System.IO.FileInfo(url).Name.Replace(".mp3",string.Empty).Replace(".MP3",string.Empty).Replace(".Mp3",string.Empty).Replace(".mP3",string.Empty);
	
	  WWW m_get = new WWW(url);
	
	  // Yielding the WWW suspends this coroutine until the download has finished.
	  yield return m_get;
	
	  calinan_parca_3D_text.GetComponent<TextMesh>().text = sarki_adi;
	  
	  // If no clip came back, the clip already on the AudioSource stays and is played again.
	  if(m_get.audioClip){
		Camera.main.GetComponent<AudioSource>().audio.clip = m_get.audioClip;
	  }
	  Camera.main.audio.Play();
	  
	  // The title slides in over 1 second. The second pair of tweens has a 5 second delay, so the
	  // title stays in place for about 4 seconds before moving away.
	  iTween.MoveTo(calinan_parca_3D_text, iTween.Hash("position",new Vector3(0,28,0),"time",1,"isLocal", true,"easetype",easing_type));
	  iTween.RotateTo(calinan_parca_3D_text, iTween.Hash("rotation",new Vector3(0,0,0),"time",1,"isLocal", true,"easetype",easing_type));
	  
	  iTween.MoveTo(calinan_parca_3D_text, iTween.Hash("position",new Vector3(80,-45,23),"delay",5,"time",1,"isLocal", true,"easetype",easing_type));
	  iTween.RotateTo(calinan_parca_3D_text, iTween.Hash("rotation",new Vector3(10,5,250),"delay",5,"time",1,"isLocal", true,"easetype",easing_type));
	  
	   
	}

	//pozisyonda duran menu
	public void menu01_on(){
		// Entering this state makes Escape quit the application.
		menu_durumu = "menu01";
		iTween.MoveTo(menu01_kont, iTween.Hash("position",new Vector3(-19,3,24),"time",1,"isLocal", true,"easetype",easing_type));
	  	iTween.RotateTo(menu01_kont, iTween.Hash("rotation",new Vector3(348,343,22),"time",1,"isLocal", true,"easetype",easing_type));
		
	}
	
	//baska bi yere yonlendirilmis olan menu
	public void menu01_off(){
		iTween.MoveTo(menu01_kont, iTween.Hash("position",new Vector3(74,50,39),"time",1,"isLocal", true,"easetype",easing_type));
	  	iTween.RotateTo(menu01_kont, iTween.Hash("rotation",new Vector3(383,515,-89),"time",1,"isLocal", true,"easetype",easing_type));
		
	}
	
	public IEnumerator menu02_on(){
		
		menu_durumu = "menu02";
		playlist_kont_scroll = true;
		
		
		// The container starts raised by one 1.6-unit row per song and tweens to 0 after half a
		// second, so the list scrolls into place. With 10 songs it starts at y = 16.
		playlist_kont.transform.localPosition = new Vector3(0,music_paths_array.Length*1.6f,0);
		
		// The tween time grows with the song count; 10 songs give 0.04 seconds.
		iTween.MoveTo(menu02_kont, iTween.Hash("position",new Vector3(-14,9,19),"time",music_paths_array.Length*0.004f,"isLocal", true,"easetype",easing_type));
	  	iTween.RotateTo(menu02_kont, iTween.Hash("rotation",new Vector3(-3,-6,-26),"time",music_paths_array.Length*0.004f,"isLocal", true,"easetype",easing_type));
	    int i = 0;
		foreach(string m_p in music_paths_array){
			GameObject pi3Dt = Instantiate(playlist_item_3D_text)as GameObject;
			pi3Dt.transform.parent = playlist_kont.transform;
			
			// Each item sits 1.6 units below the previous one, the same step that menu_kontrol
			// snaps to.
			pi3Dt.transform.localPosition = new Vector3(0,i*-1.6f,0);
			pi3Dt.transform.localEulerAngles = new Vector3(0,0,0);
			string sarki_adi = System.IO.Path.GetFileName(m_p).Replace(".mp3",string.Empty).Replace(".MP3",string.Empty).Replace(".Mp3",string.Empty).Replace(".mP3",string.Empty);
			
			// Titles longer than 30 characters are cut to their first 30.
			if(sarki_adi.Length > 30){
				sarki_adi = sarki_adi.Substring(0,30);
			}
			
			
			pi3Dt.GetComponent<TextMesh>().text = sarki_adi;
			pi3Dt.GetComponent<playlist_item>().music_path = m_p;
			
			pi3Dt.AddComponent<BoxCollider>();
			pi3Dt.GetComponent<BoxCollider>().isTrigger = true;
			
			// In the ad-supported edition, items from the fifth onward (index above 3) get a
			// different name, which menu_buton_switch does not match. Indexes 0 to 3 keep the
			// prefab's name.
			if(i>3 && GameObject.Find("reklam").GetComponent<AdvertisementManager>().enabled){
				pi3Dt.name = "playlist_item_3D_text(Lite_paket)";
			}
			
			i++;
		}
		yield return new WaitForSeconds(.5f);
		iTween.MoveTo(playlist_kont, iTween.Hash("position",new Vector3(0,0,0),"time",music_paths_array.Length*0.005f,"isLocal", true,"easetype",easing_type));

	    yield return new WaitForSeconds(.5f);
		// The selection collider moves into place only after the list has settled; menu02_off
		// parks it at (-10,-10,-10).
		playlist_collider_object.transform.localPosition = new Vector3(0.8f,-0.01f,-1.53f);
		
		
	}
	
	public void menu02_off(){
		playlist_kont_scroll = false;
		iTween.MoveTo(menu02_kont, iTween.Hash("position",new Vector3(-102,-165,79),"time",1,"isLocal", true,"easetype",easing_type));
	  	iTween.RotateTo(menu02_kont, iTween.Hash("rotation",new Vector3(314,140,130),"time",1,"isLocal", true,"easetype",easing_type));
		playlist_collider_object.transform.localPosition = new Vector3(-10,-10,-10);
		
		// Items are found by tag, so the playlist item prefab must carry the
		// "playlist_item_3D_text" tag for them to be removed.
		GameObject[] playlist_item_games_array = GameObject.FindGameObjectsWithTag("playlist_item_3D_text");
		foreach(GameObject pi3Dt in playlist_item_games_array){
			Destroy(pi3Dt);
		}
	}
	
	void menu_kontrol(){
		
		// Records the object under each touch as it begins. A release counts as a tap only on that
		// same object, so dragging off a button cancels it.
		gecici_object_check();
		
		foreach(Touch touch in Input.touches)
       	{
  			if(touch.phase != TouchPhase.Moved){
			 	if(touch.phase == TouchPhase.Ended ){
					if(touch.phase != TouchPhase.Began){
						if(touch.phase != TouchPhase.Stationary){
							Ray myray = Camera.main.ScreenPointToRay(touch.position);
							RaycastHit rayhit;
							if(Physics.Raycast(myray,out rayhit) && gecici_object == rayhit.transform.gameObject){	
								menu_buton_switch(rayhit.transform.gameObject);
							}
						}
					}
				}
			}
			if(playlist_kont_scroll){
				// Only touches on the left half of the screen scroll the list, moving it 0.1 unit
				// per pixel of vertical drag.
				if(touch.position.x <Screen.width/2){
				
					if(0 <= playlist_kont.transform.localPosition.y && playlist_kont.transform.localPosition.y <= 1.6f*(music_paths_array.Length-1)){
						playlist_kont.transform.localPosition += new Vector3(0 , touch.deltaPosition.y ,0)*0.1f;
						if(touch.phase == TouchPhase.Ended ){
							// On release, the position snaps to a multiple of 1.6, rounding down.
							// For example, y = 5.0 leaves a remainder of 0.2 and snaps to 4.8.
							float sonuc = playlist_kont.transform.localPosition.y%1.6f;
							float sonuc2 = playlist_kont.transform.localPosition.y-sonuc;
							iTween.MoveTo(playlist_kont, iTween.Hash("position",new Vector3(0,sonuc2,0),"time",.1,"isLocal", true,"easetype",easing_type));
						}
					} else {
						
						// Outside the range from 0 to 1.6*(n-1), dragging is not applied and the
						// list is pulled back to the nearer limit over 0.1 seconds. With 10 songs
						// the upper limit is 14.4.
						if( playlist_kont.transform.localPosition.y < 0){
							iTween.MoveTo(playlist_kont, iTween.Hash("position",new Vector3(0,0,0),"time",.1,"isLocal", true,"easetype",easing_type));
							
						}
						if(1.6f*(music_paths_array.Length-1) < playlist_kont.transform.localPosition.y){
							iTween.MoveTo(playlist_kont, iTween.Hash("position",new Vector3(0,1.6f*(music_paths_array.Length-1),0),"time",.1,"isLocal", true,"easetype",easing_type));
							
						}
					}
				}
			}
		}
	}
	
	void gecici_object_check(){
		foreach(Touch touch in Input.touches)
		{
	  		if(touch.phase == TouchPhase.Began ){
				Ray myray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit rayhit;
				if(Physics.Raycast(myray,out rayhit)){
				
					gecici_object =  rayhit.transform.gameObject;
				}
			}
		}
	}
	
	void menu_buton_switch(GameObject go){
		// Dispatch is by object name, so scene objects must carry these exact names to respond.
		switch(go.name){

			case "play_button_3D_text":
				StartCoroutine(menu02_on());
				menu01_off();
				break;
			case "options_button_3D_text":
				
				menu01_off();
				break;
			
      case "devam_3d_text":
        Time.timeScale = 1;
        menu_durumu = "oyun_oynaniyor";
        Camera.main.GetComponent<AudioSource>().Play();
        iTween.MoveTo(pause_menu_kont, iTween.Hash("position",new Vector3(20,10,5),"time",0.5f,"isLocal", true,"easetype",easing_type));
        iTween.RotateTo(pause_menu_kont, iTween.Hash("rotation",new Vector3(120,235,45),"time",0.5f,"isLocal", true,"easetype",easing_type));
        break;
        
      case "main_menu_3d_text":
        Time.timeScale = 1;
        oyun_platform.GetComponent<oyun_platform>().score_hesapla();
        iTween.MoveTo(pause_menu_kont, iTween.Hash("position",new Vector3(20,10,5),"time",0.5f,"isLocal", true,"easetype",easing_type));
        iTween.RotateTo(pause_menu_kont, iTween.Hash("rotation",new Vector3(120,235,45),"time",0.5f,"isLocal", true,"easetype",easing_type));
        break;
        
			case "credits_button_3D_text":
				
				menu01_off();
				break;
			// Seeds the preferences for a run: score 0, power 9, reload time 1, the current clip's
			// length and the platform's flow speed. It then shows the game area and hides the
			// playlist.
			case "start_button":
				PlayerPrefs.SetInt("score",0);
				PlayerPrefs.SetInt("power",9);
				PlayerPrefs.SetFloat("mermi_yukleme_suresi",1);
				PlayerPrefs.SetFloat("sarki_suresi",Camera.main.GetComponent<AudioSource>().audio.clip.length);
				PlayerPrefs.SetFloat("akis_hizi",oyun_platform.GetComponent<oyun_platform>().akis_hizi);
				iTween.MoveTo(oyun_ana_kont, iTween.Hash("position",new Vector3(0,0,0),"time",.1,"isLocal", true,"easetype",easing_type));
				menu02_off();
				
				Camera.main.GetComponent<AudioSource>().audio.Play();
				PlayerPrefs.SetInt("start",1);
				arac_01.GetComponent<arac_01>().effect_ayarla();
				arac_01.GetComponent<arac_01>().score_3d_text.GetComponent<TextMesh>().text = "00";
        menu_durumu = "oyun_oynaniyor";
				break;
			case "song_test":
				// An item whose material is red opens a store page instead of loading its song.
				if (playlist_collider_object.GetComponent<playlist_collider_object_script>().secili_sarki.renderer.material.color != Color.red)
				{
				    StartCoroutine(LoadMp3(playlist_collider_object.GetComponent<playlist_collider_object_script>().secili_sarki.GetComponent<playlist_item>().music_path));
				}
				else
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.valritec.audiopowerfull");
				}
				
				break;
		}
		// Playlist items are tapped without the click sound; any other matched hit spawns
		// renklikutularadeyme_audio at this object's position.
		if(go.tag != "playlist_item_3D_text"){
			Instantiate(renklikutularadeyme_audio, transform.position, transform.rotation);
		}
	}
	
}
