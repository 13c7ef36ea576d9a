/*
 * While "start" is 1, spawns a cube prefab and an effect at this object's position whenever the
 * timer passes, then schedules the next spawn dusman_yukleme_suresi seconds later. a is drawn
 * after each spawn, so it picks the prefab for the next spawn.
 */
using UnityEngine;

public class dusman_yaratilis : MonoBehaviour {

	
		public float next_fire_time;
		
		public float dusman_yukleme_suresi;
		
		
		public GameObject dusman_cube_01;
	public GameObject dusman_cube_01_siyah;
	
	public GameObject odul_01;
	
		public GameObject dusman_yaratilis_effect;
		
		
	public GameObject d;
	
	public int a;
	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(PlayerPrefs.GetInt("start")==1)
		{
		// The interval is 50 divided by "akis_hizi", so a speed of 25 gives one spawn every 2
		// seconds.
		dusman_yukleme_suresi = 50/PlayerPrefs.GetFloat("akis_hizi");
		
		
		if(Time.time>next_fire_time){
			dusman_yarat();
		}
		}
	
	}
	
	void dusman_yarat()
	{
		// Values 0 and 2 both pick the colored cube, so it comes twice as often as the black one.
		switch (a) {
            case 0:
                // The x offset is drawn from -2 to 0.2, so most cubes appear left of this object's
                // position.
                d = Instantiate(dusman_cube_01, gameObject.transform.position + new Vector3(Random.Range(-2f, 0.2f), 0, 0), gameObject.transform.rotation) as GameObject;//mavi
			break;
					case 2:
					d = Instantiate(dusman_cube_01, gameObject.transform.position + new Vector3(Random.Range(-2f, 0.2f), 0, 0), gameObject.transform.rotation) as GameObject;//mavi
					break;
		case 1:
					d = Instantiate(dusman_cube_01_siyah
					                , gameObject.transform.position + new Vector3(Random.Range(-2f, 0.2f), 0, 0)
					                , gameObject.transform.rotation) as GameObject;//siyah
					
					break;
		}
		
		// The int overload excludes 3, so each spawn is one of the switch's cases 0 to 2.
		a = Random.Range(0,3);
		
		
		// The effect is placed at d, the cube just spawned.
		Instantiate(dusman_yaratilis_effect,d.transform.position,d.transform.rotation);
		
		next_fire_time=Time.time+dusman_yukleme_suresi;
	}
}
