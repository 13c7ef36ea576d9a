/*
 * Handles the player object's collisions with spawned cubes. A colored cube raises score, combo
 * and "mermi_yukleme_suresi", and it spawns floating text, particles and sound. A black cube
 * lowers that value and "power" and resets combo. State is shared through PlayerPrefs keys and the
 * combo field, which dusman_cube_01 also resets. Each frame, the child sphere takes the current
 * color from color_manager_script.
 */
using UnityEngine;
using System.Collections;

public class arac_01 : MonoBehaviour {

	
	public  GameObject oyun_platform;
	public GameObject color_manager;
	public GameObject yol_uzeri_3d_text_combo;
	public GameObject eklenen_score_3d_text;
	
	public GameObject enerji_3d_text;
	
	public GameObject renklikutularadeyme_audio;
	public GameObject beyazkutulara_deydi_audio;
	public GameObject atribircan_audio;
	
	public GameObject score_3d_text;
	public GameObject odul_part_01;
	
	
	public float [] effect_size;
	
	
	public Color anlik_renk;
	
	public Color anlik_renk_02;
	
	public int combo=1;
	
	// Use this for initialization
	void Start () {
	
		// Found by name once and then read every frame, so the scene needs an object called
		// "color_manager" that has color_manager_script.
		color_manager = GameObject.Find("color_manager");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
		anlik_renk = color_manager.GetComponent<color_manager_script>().anlik_renk;
		
		
		////3d sekil
		
		transform.Find("arac_02_kure").renderer.material.SetColor("_Color",color_manager.GetComponent<color_manager_script>().anlik_renk);
		
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		// Cubes are matched by their clone names, so the two prefabs must keep exactly these
		// names.
		if(other.gameObject.name == "dusman_cube_01(Clone)")
		{
			odul_temas(other.gameObject);
			StartCoroutine(titret(true));
		}
		
		
		if(other.gameObject.name == "dusman_cube_01_siyah(Clone)")
		{
			cube_temas(other.gameObject);
				StartCoroutine (titret(false));
			
		}
		
	}

	/// <summary>
	/// A reward gives one vibration, and a black cube gives two vibrations half a second apart.
	/// </summary>
	IEnumerator titret (bool odul)
	{
	if(odul)
	{
	Handheld.Vibrate();
	yield return new WaitForSeconds(0.001f);
			
	}
	else
	{
	Handheld.Vibrate();
	yield return new WaitForSeconds(0.5f);
	Handheld.Vibrate();
	}
	}

	
	
	
	void cube_temas(GameObject g_o)
	{
	
		
		Instantiate(beyazkutulara_deydi_audio,g_o.transform.position,g_o.transform.rotation);
		
		
		// Subtracts the value divided by "sarki_suresi", so 10 with a length of 100 becomes 10 -
		// 0.1 = 9.9.
		PlayerPrefs.SetFloat("mermi_yukleme_suresi",PlayerPrefs.GetFloat("mermi_yukleme_suresi") - PlayerPrefs.GetFloat("mermi_yukleme_suresi")/PlayerPrefs.GetFloat("sarki_suresi"));
		
		
		enerji_seviyesi(false);
		
		Destroy(g_o);

		combo =1;
	}
	
	void odul_temas(GameObject g_o)
	{
	// Adds twice that fraction, so 10 with a length of 100 becomes 10.2.
	PlayerPrefs.SetFloat("mermi_yukleme_suresi",PlayerPrefs.GetFloat("mermi_yukleme_suresi") + 2f*(PlayerPrefs.GetFloat("mermi_yukleme_suresi")/PlayerPrefs.GetFloat("sarki_suresi")));
		//yol uzeri text
		GameObject o = Instantiate(yol_uzeri_3d_text_combo,g_o.transform.position,g_o.transform.rotation) as GameObject;
		// The combo is shown before the increment below, so the first hit reads "1x".
		o.GetComponent<TextMesh>().text = ""+combo+"x";
		
		o.transform.localEulerAngles = new Vector3(90,0,0);
			o.transform.localPosition-=new Vector3(0,2.2f,-10);
		
		// This runs before combo++, so the points use the combo from before this hit.
		score_ekle(g_o);
		//partikul
		Instantiate(odul_part_01,g_o.transform.position,Quaternion.Euler(Vector3.zero));
	
		combo++;
		
		// Combo has already been incremented, so after the first hit it is 2 and the z target
		// grows by 800 + 200 = 1000 degrees over ten seconds.
		iTween.RotateTo(gameObject,
				iTween.Hash( 
				"rotation",gameObject.transform.eulerAngles + new Vector3(0,0,800 + 100 * combo)			
				,"time",10f,"isLocal",true
				));
		
		Destroy(g_o);
	}
	
	
	void score_ekle(GameObject g_o)
	{
		// Each hit adds combo × 50, so combo 4 adds 200.
		PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score")+(combo*50));
		score_3d_text.GetComponent<TextMesh>().text = ""+PlayerPrefs.GetInt("score");
		
		
		Instantiate(renklikutularadeyme_audio,g_o.transform.position,g_o.transform.rotation);
		
		GameObject o = Instantiate(eklenen_score_3d_text,g_o.transform.position,g_o.transform.rotation) as GameObject;
		o.GetComponent<TextMesh>().text = "+"+(combo*50);

		o.transform.localEulerAngles = new Vector3(90,0,0);
		o.transform.localPosition-=new Vector3(0,2.2f,0);

		iTween.MoveTo(o,iTween.Hash(
									"position",score_3d_text.transform.position -  new Vector3(-3,-7.2f,0),
									"time",0.5f,
									"isLocal"
									,false));
		
		
		iTween.RotateTo(o,iTween.Hash( 
					"rotation",score_3d_text.transform.eulerAngles,"time",4f,"isLocal"
					,false));
		
		// Every tenth combo value plays an extra sound and raises power. It also shows a second
		// "+combo/10" text flying toward the energy text, so combo 20 shows "+2".
		if(combo%10==0)
		{
		Instantiate(atribircan_audio,g_o.transform.position,g_o.transform.rotation);
		enerji_seviyesi(true);
				
				GameObject o2 =Instantiate(eklenen_score_3d_text,g_o.transform.position,g_o.transform.rotation) as GameObject;
			o2.GetComponent<TextMesh>().text = "+"+(combo/10);

			
			o2.transform.localEulerAngles = new Vector3(90,180,0);
				o2.transform.localPosition-=new Vector3(0,2.2f,0);
		
						
				o2.transform.localScale-=new Vector3(2,2,2);
			
					iTween.MoveTo(o2,iTween.Hash(
									"position",enerji_3d_text.transform.position + new Vector3(0,8,11),
									"time",0.5f,
									"isLocal"
									,false));
		
		
				iTween.RotateTo(o2,iTween.Hash( 
					"rotation",enerji_3d_text.transform.eulerAngles - new Vector3(180,180,0),"time",4f,"isLocal"
					,false));
		}
		
		
	}
	
	void enerji_seviyesi(bool durum)
	{
		
		// Power changes only while it is above zero, so at zero or below neither gains nor losses
		// are applied.
		if(PlayerPrefs.GetInt("power") > 0)
		{
			if(durum)
			{
			 PlayerPrefs.SetInt("power",PlayerPrefs.GetInt("power")+1);
			}
			else
			{
			PlayerPrefs.SetInt("power",PlayerPrefs.GetInt("power")-1);
			}
		}
		else
		{
			if(durum){
			}
		}		
		
		// If power lands exactly on 4 after a gain or a loss, oyun_platform's score_hesapla is
		// called.
		if(PlayerPrefs.GetInt("power") == 4)
		{
			oyun_platform.GetComponent<oyun_platform>().score_hesapla();
		}
		
		effect_ayarla();
		
	}
	
	
	public void effect_ayarla()
	{
		// The displayed energy is power minus 4, so power 4 reads "Energy 0" and power 7 reads
		// "Energy 3".
		enerji_3d_text.GetComponent<TextMesh>().text = "Energy "+(PlayerPrefs.GetInt("power") -4);
	}
	
}
