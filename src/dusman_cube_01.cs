/*
 * Each frame, moves the cube backward and spins it, with speed and spin scaled by the "akis_hizi"
 * and "spectrum_data_0" keys. Once it is closer than z 70, it stretches with the spectrum value.
 * When it passes mermi_mesafe it is destroyed.
 */
using UnityEngine;

public class dusman_cube_01 : MonoBehaviour 
{
	public  float mermi_mesafe;
		public float donus_yonu;
	
	// Use this for initialization
	void Start () {
	
	
		// The int overload returns -5 to 4, so five of the ten values give -1 and five give 1.
		if(Random.Range(-5,5)<0)
			donus_yonu=-1;
		else
			donus_yonu=1;
	}

	void Update () {
		
		//ileri gitme hareketi
		transform.Translate(Vector3.back * Time.deltaTime*(15+1.0f*PlayerPrefs.GetFloat("akis_hizi")*PlayerPrefs.GetFloat("spectrum_data_0")));
		
		//donme hareketi
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,transform.localEulerAngles.z+donus_yonu*Time.deltaTime*800*PlayerPrefs.GetFloat("spectrum_data_0"));

// uzama
	if(transform.transform.localPosition.z<70)
	{
		
		  gameObject.transform.localScale = new Vector3(1, 1+4*PlayerPrefs.GetFloat("spectrum_data_0"), 1+4*PlayerPrefs.GetFloat("spectrum_data_0"));
	}
	
	
	// A colored cube that gets past resets the combo on the object named "arac_02_kont" before it
	// is destroyed.
	if (transform.transform.position.z<mermi_mesafe){ 
			
			//kare cube ın konmboyu sıfırlanıyor..
			if(gameObject.name =="dusman_cube_01(Clone)")
			{
				GameObject.Find("arac_02_kont").GetComponent<arac_01>().combo=1;
			}
			
			Destroy (gameObject);}
		

	}
	
	
}
