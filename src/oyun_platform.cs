/*
 * While PlayerPrefs "start" is 1 and time runs at scale 1, this runs the round. It sways and
 * steers the craft and raises the shared speed "akis_hizi" toward max_akis_hizi over the song
 * length. It scrolls the platform textures and ends the round through score_hesapla near top
 * speed. Other scripts read the speed from PlayerPrefs.
 */
using UnityEngine;

public class oyun_platform : MonoBehaviour {
	public GameObject platform;
	public GameObject game_manager;
	public GameObject arac_kont;
	public GameObject oyun_ana_kont;
	public GameObject odul_01;
	public GameObject score_menu_kont;
	//arkaplan hareket ettırme ıcın //
    public float next_fire_time;
	public float mermi_yukleme_suresi;
	public float akis_hizi;
	public float max_akis_hizi;
	public float offset;
	public GameObject arac_02_kont;
	public GameObject hesaplanan_score_3d_text;
	public GameObject mermi_01;
	//arkaplan hareket ettırme ıcı //
	public GameObject[] namlu_dizi;
	
	void Awake () {
		// Reset on every load of this object, so each round starts from the inspector speed.
		PlayerPrefs.SetFloat("akis_hizi", akis_hizi);
	}
	// Use this for initialization
	void Start () {
		Input.multiTouchEnabled = true;
	}
	
	// Update is called once per frame
	void Update () {

		if(PlayerPrefs.GetInt("start") == 1 && Time.timeScale == 1){
			//gemı ıleri geri
			arac_kont.transform.localPosition = new Vector3( arac_kont.transform.localPosition.x , arac_kont.transform.localPosition.y , 2.0f + 0.5f * Mathf.Sin(Time.time));
			
			//touch kodları
			touch_kontrol();
			//touch kodları
			
			//ıstersen score ı hızdan hesap et
			if(PlayerPrefs.GetFloat("akis_hizi") > max_akis_hizi - 1){
				score_hesapla();
			}
			//ıstersen score ı hızdan hesap et
			
			//hız ayarla
			PlayerPrefs.SetFloat("akis_hizi", PlayerPrefs.GetFloat("akis_hizi") + ((max_akis_hizi - akis_hizi)/PlayerPrefs.GetFloat("sarki_suresi") * Time.deltaTime) );
			//hız ayarla
			
			//arkaplanı hareket ettır
			offset += Time.deltaTime * 0.05f * PlayerPrefs.GetFloat("akis_hizi") * PlayerPrefs.GetFloat("spectrum_data_0")*(arac_02_kont.GetComponent<arac_01>().combo*0.3f);
		
			// Materials 1 to 5 scroll and material 0 stays still, so the platform needs at least
			// six materials.
			platform.renderer.materials[1].SetTextureOffset ("_MainTex", new Vector2(0, - offset));
			platform.renderer.materials[2].SetTextureOffset ("_MainTex", new Vector2(0, - offset));
			platform.renderer.materials[3].SetTextureOffset ("_MainTex", new Vector2(0, - offset));
			platform.renderer.materials[4].SetTextureOffset ("_MainTex", new Vector2(0, - offset));
			platform.renderer.materials[5].SetTextureOffset ("_MainTex", new Vector2(0, - offset));
			//arkaplanı hareket ettır
		}
	}
	
	public void score_hesapla(){
		// Shown score is stored score plus 5000 per power above 4. Score 12000 with power 6 shows
		// 22000, and power below 4 lowers it.
		hesaplanan_score_3d_text.GetComponent<TextMesh>().text = (PlayerPrefs.GetInt("score") + ((PlayerPrefs.GetInt("power")-4)*5000)).ToString();
		
		iTween.MoveTo(score_menu_kont, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.5f , "isLocal",true)); 
		iTween.RotateTo(score_menu_kont, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.5f , "isLocal",true)); 
		
		
		// Clearing "start" stops this Update and poisonSmoke_script and puts spectrum into menu
		// mode.
		PlayerPrefs.SetInt("start", 0);
		
		iTween.MoveTo(oyun_ana_kont, iTween.Hash("position", new Vector3(0, 0, -279.8521f) , "time", 0.1 , "isLocal",true , "easetype",iTween.EaseType.linear)); 
		
		GameObject[] dusmanlar = GameObject.FindGameObjectsWithTag("dusman");
		foreach(GameObject dusman in dusmanlar){
			Destroy(dusman);
		}
		
		Camera.main.GetComponent<AudioSource>().audio.Play();
			
		game_manager.GetComponent<game_maneger>().menu_durumu = "score_sayfasi";
	}
	
	public void game_over(){
		// Sends the score menu back to the pose it leaves when score_hesapla brings it to the
		// origin.
		iTween.MoveTo(score_menu_kont, iTween.Hash("position", new Vector3(20, 10, 5), "time", 0.5f , "isLocal",true)); 
		iTween.RotateTo(score_menu_kont, iTween.Hash("rotation", new Vector3(120, 235, 45), "time", 0.5f , "isLocal",true)); 
		
		game_manager.GetComponent<game_maneger>().menu01_on();
	}
	
	/// <summary>
	/// Spawns an odul_01 pickup at the given transform's place and rotation.
	/// </summary>
	public void kutu_patladi(Transform patlama_yeri){
		Instantiate(odul_01, patlama_yeri.position , patlama_yeri.rotation);
	}
	
	void touch_kontrol(){
		if(Input.touches.Length > 0){
			// x runs from 0 at the left screen edge to 8 at the right. A touch at half width gives
			// x 4.
			arac_kont.transform.localPosition = new Vector3( Input.touches[0].position.x*100/Screen.width*0.08f , arac_kont.transform.localPosition.y , arac_kont.transform.localPosition.z);
		}
	}
}
