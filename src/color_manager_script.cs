/*
 * While "start" is 1, runs two independent color cycles by lerping between consecutive array
 * entries. The results tint the platform's first material and two shared materials. Each cycle
 * keeps its own index pair, lerp parameter and step timer.
 */
using UnityEngine;

public class color_manager_script : MonoBehaviour {

	
	public Color[] renk;
	public Color anlik_renk;
	public int a;
	public int b;
	
	public float next_fire_time;
	public float duration=1F;
	public float t;
	
	
	public Color[] renk_02; 
	public Color anlik_renk_02;
	
	public int a_02;
	public int b_02;
	
	
	public float next_fire_time_02;
	public float duration_02=1F;
	public float t_02;

	
	
	
	public GameObject platform;
	public Material dusman_cube_01;
	
public Material IdigitalBold3;
	
	
		// Use this for initialization
	void Start () {
	
		
		a = 0;
		b = 1;
		
		a_02 = 0;
		b_02 = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(PlayerPrefs.GetInt("start") == 1)
		{
			// a and b stay next to each other and wrap to 0, so with three colors the pairs run
			// 0→1, 1→2, 2→0.
			anlik_renk = Color.Lerp(renk[a],renk[b],t);
		
				// t reaches 1 after duration seconds and then stays there until the next step
				// resets it to 0.
				if(t < 1) t += Time.deltaTime/duration;
		
				if(Time.time > next_fire_time)
				{
					a++;
					b++;
					if(b>renk.Length-1) b=0;
					
					if(a>renk.Length-1) a=0;
					
				next_fire_time = Time.time+duration;
					
					t=0;	
				}
	
			anlik_renk_02 = Color.Lerp(renk_02[a_02],renk_02[b_02],t_02);
		
				if(t_02 < 1) t_02 += Time.deltaTime/duration_02;
		
				if(Time.time > next_fire_time_02)
				{
				a_02 ++;
				b_02 ++;
				if(b_02 > renk_02.Length-1) b_02=0;
				
				if(a_02 > renk_02.Length-1) a_02=0;
				
				next_fire_time_02 = Time.time+duration_02;
					
					t_02 =0;	
				}
	
	platform.renderer.materials[0].SetColor("_Color",anlik_renk_02);
	// These are material assets rather than per-object instances, so every renderer that shares
	// them changes color together.
	dusman_cube_01.SetColor("_Color",anlik_renk);
	IdigitalBold3.SetColor("_TintColor",anlik_renk);
		}
	}
	
}
