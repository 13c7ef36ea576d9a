/*
 * While "start" is 1, resizes this particle system each frame from spectrum bin 0 in PlayerPrefs.
 */
using UnityEngine;

public class poisonSmoke_script : MonoBehaviour {
	public GameObject game_manager;
	private int i;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("start") == 1){
			
			float spectrum_data_0 = PlayerPrefs.GetFloat("spectrum_data_0");
			
			// Bin 0 at 0.1 gives size 10, rate 50, speed -20 and lifetime 2. At zero it emits
			// nothing.
			gameObject.GetComponent<ParticleSystem>().startSize = 50*spectrum_data_0+5;
			gameObject.GetComponent<ParticleSystem>().emissionRate = 500*spectrum_data_0;
			gameObject.GetComponent<ParticleSystem>().startSpeed = -100*spectrum_data_0-10;
			gameObject.GetComponent<ParticleSystem>().startLifetime = 10*spectrum_data_0+1;
			i++;
		}
	}
}
