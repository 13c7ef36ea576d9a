/*
 * Each frame, copies two colors from the color_manager object's color_manager_script onto this
 * object's light and child particle systems. It then moves backward at the PlayerPrefs speed
 * "akis_hizi" and destroys itself once its local z falls below mermi_mesafe.
 */
using UnityEngine;

public class odul_01 : MonoBehaviour {
	public float mermi_mesafe;
	public GameObject color_manager;
	
	// Use this for initialization
	void Start () {
		// Looked up once. Update reads this field every frame, so the scene needs an object with
		// this exact name.
		color_manager = GameObject.Find("color_manager");
	}
	
	// Update is called once per frame
	void Update () {
		Color renk01 = color_manager.GetComponent<color_manager_script>().anlik_renk_02;
		Color renk02 = color_manager.GetComponent<color_manager_script>().anlik_renk;
		
		gameObject.light.color = renk01;
		
		// The hierarchy needs a first child with at least six children, each with a particle
		// system.
		transform.GetChild(0).particleSystem.startColor = renk02;
		transform.GetChild(0).transform.GetChild(0).particleSystem.startColor = renk02;
		transform.GetChild(0).transform.GetChild(1).particleSystem.startColor = renk02;
		transform.GetChild(0).transform.GetChild(2).particleSystem.startColor = renk02;
		transform.GetChild(0).transform.GetChild(3).particleSystem.startColor = renk02;
		transform.GetChild(0).transform.GetChild(4).particleSystem.startColor = renk02;
		transform.GetChild(0).transform.GetChild(5).particleSystem.startColor = renk02;
		
		// With akis_hizi 10 and deltaTime 0.02, the object moves 0.2 units back this frame.
		transform.Translate(Vector3.back * Time.deltaTime*PlayerPrefs.GetFloat("akis_hizi"));
		
		//mermı namluya sarmaı durumu
		if(transform.localPosition.z < mermi_mesafe){
			Destroy(gameObject);
		}
	}
}
