/*
 * Each frame while time runs at scale 1, reads 64 spectrum bins from the AudioSource on the
 * A_listener object and stores bins 0 to 2 in PlayerPrefs for other scripts. It moves objects by
 * bin 0. In the menu ("start" 0) it shifts the particle holder and logo. In play it parks the
 * holder and pulses the echo cubes and the text objects.
 */
using UnityEngine;

public class spectrum : MonoBehaviour {
	public AudioListener A_listener;
	public float[] spectrum_data = new float[64];
	public GameObject particul_kont;
	public GameObject eco_cube;
	public GameObject logo02;
	public GameObject enerji_3d_text;
	public GameObject score_3d_text;
	public GameObject eco_sag_ana_kont;
	public GameObject eco_sol_ana_kont;
    public GameObject[] eco_sag_dizi;
	public GameObject[] eco_sol_dizi;
	public int a;
	public GameObject color_manager;
	
	void Start () {
		// The loop runs only for index 0, making one cube per side, so each array needs at least
		// one slot.
		for(int i = 0;i<1;i++){
			//sag efekt
			eco_sag_dizi[i] = Instantiate(eco_cube, eco_sag_ana_kont.transform.localPosition, eco_sag_ana_kont.transform.rotation) as GameObject;
			eco_sag_dizi[i].transform.parent = eco_sag_ana_kont.transform;
			eco_sag_dizi[i].transform.localPosition = new Vector3(0,0,i);
			
			//sol efekt
			eco_sol_dizi[i] = Instantiate(eco_cube, eco_sol_ana_kont.transform.localPosition, eco_sol_ana_kont.transform.rotation) as GameObject;
			eco_sol_dizi[i].transform.parent = eco_sol_ana_kont.transform;
			eco_sol_dizi[i].transform.localPosition = new Vector3(0,0,i);
			// Turned 180 degrees around y so the left cube mirrors the right one.
			eco_sol_dizi[i].transform.eulerAngles = new Vector3(0,180,0);
			
			// Integer Random.Range excludes 12, so the index is 0 to 11 and renk needs at least 12
			// colors.
			eco_sag_dizi[i].transform.GetChild(0).renderer.material.SetColor("_Color",color_manager.GetComponent<color_manager_script>().renk[(Random.Range(0,12))]);
			
			eco_sol_dizi[i].transform.GetChild(0).renderer.material.SetColor("_Color",color_manager.GetComponent<color_manager_script>().renk[(Random.Range(0,12))]);
			
		}
		// Scaling the parents by 100 in z stretches the cubes under them along z.
		eco_sag_ana_kont.transform.localScale = new Vector3(1,1,100);
		eco_sol_ana_kont.transform.localScale = new Vector3(1,1,100);
	}
	
	
	void Update () {
		if(Time.timeScale == 1){
			float[] temp_sp = A_listener.audio.GetSpectrumData(64, 0, FFTWindow.Rectangular);
			// The field now refers to this frame's new array rather than to the 64-slot array it
			// started with.
			spectrum_data = temp_sp;
			
		    PlayerPrefs.SetFloat("spectrum_data_0", temp_sp[0]);
			PlayerPrefs.SetFloat("spectrum_data_1", temp_sp[1]);
			PlayerPrefs.SetFloat("spectrum_data_2", temp_sp[2]);
			
			if(PlayerPrefs.GetInt("start") == 0){
				// Bin 0 at 0.2 puts the holder at z 770.
				particul_kont.transform.localPosition = new Vector3( 0 , 0 , 750 + 100*temp_sp[0]);
				
				logo02.transform.localPosition = new Vector3(18+1*temp_sp[0] , logo02.transform.localPosition.y, logo02.transform.localPosition.z);
				
			}else{
				particul_kont.transform.localPosition = new Vector3( 0 , 0 , 5000);
				
				for(int i = 0;i<1;i++){
					// Bin 0 at 0.1 scales the cubes to 3 in x and y. z stays 1, so the parent's
					// stretch remains.
					eco_sag_dizi[i].transform.localScale = new Vector3(1+20*temp_sp[i] ,1+20*temp_sp[i] ,1);
					eco_sol_dizi[i].transform.localScale = new Vector3(1+20*temp_sp[i] ,1+20*temp_sp[i] ,1);
					
					// Louder bin 0 pushes the two texts apart, one to the right of 7 and the other
					// to the left of -6.7.
					enerji_3d_text.transform.localPosition = new Vector3(7+1*temp_sp[i] , enerji_3d_text.transform.localPosition.y , enerji_3d_text.transform.localPosition.z);
					score_3d_text.transform.localPosition = new Vector3(-6.7f-1*temp_sp[i] , score_3d_text.transform.localPosition.y , score_3d_text.transform.localPosition.z);
				}
			}
		}
	}
	
}
