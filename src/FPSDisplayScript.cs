/*
 * Counts Update calls over windows of just over one second and draws the last finished count as an
 * on-screen label. The object is kept across scene loads.
 */
using UnityEngine;

public class FPSDisplayScript : MonoBehaviour
{
	float timeA;
	public int fps=0;
	public int lastFPS=0;
	public GUIStyle textStyle;
// Use this for initialization
void Start ()
{
	timeA = Time.timeSinceLevelLoad;
	DontDestroyOnLoad(this);
}

void Update ()
{
    if((Time.timeSinceLevelLoad - timeA) <= 1)
    {
      fps +=1;
    }
    else
    {
        lastFPS = fps;
        timeA = Time.timeSinceLevelLoad;
        fps = 0; 
    }
}

    void OnGUI()
     {

         GUI.Label(new Rect(450, 5, 30, 30),""+lastFPS, textStyle);
     }
}
