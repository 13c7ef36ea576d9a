/*
 * On the scene named "sahne00", gathers mp3 paths and joins them with ".,." into the "music_paths"
 * PlayerPrefs key, then loads scene 1. On Android the search covers the sdcard music folder; on
 * other platforms it searches C:\ recursively. The search methods add to music_paths_array through
 * Birlestir.
 */
using UnityEngine;
using System.IO;


public class MusicManegerScript00 : MonoBehaviour
{
	
	
	public string [] music_paths_array;


	public string pattern = "*.mp3";


 	public void Awake()
	{
		if(Application.loadedLevelName == "sahne00")
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				// This non-recursive search of the music folder comes first, and the recursive
				// search of the whole card runs only if it finds nothing.
				ilkFindFiles("/mnt/sdcard/music",pattern);
			}
			else
			{
				FindFiles("C:\\",pattern);
			}
			
			string music_path="";
			
			int d = 0;
			foreach(string c in music_paths_array)
			{		
				music_path += c;
				// The separator goes only between entries, so paths a, b, c become "a.,.b.,.c"
				// with no trailing separator.
				if(d+1 !=music_paths_array.Length)
				{
					music_path +=".,.";
				}
				d++;
			}
			
			PlayerPrefs.SetString("music_paths",music_path);
			
			Application.LoadLevel(1);
		}
	}
	


	//mobile
	void ilkFindFiles(string path,string pattern)
	{
		try
		{
			music_paths_array = Birlestir(Directory.GetFiles(path,pattern),music_paths_array); 
			if(music_paths_array.Length == 0)
			{
				FindFiles("/mnt/sdcard",pattern);
			}
		}
		catch(System.UnauthorizedAccessException)
		{
		}	
	}

	//pc
	void FindFiles(string path,string pattern)
	{
		try
		{
			// find files under current working directory
			
			music_paths_array = Birlestir(Directory.GetFiles(path,pattern),music_paths_array); 
			
			
			//search folders for files
			foreach (var subPath in Directory.GetDirectories(path))
			{
				
				// Each recursive call catches its own access error, so a denied subfolder is
				// skipped while this loop moves on to its siblings.
				FindFiles (subPath, pattern);
			}
		}
		//restricted folder so just return
		catch(System.UnauthorizedAccessException)
		{
		}	
		
	}
	
	
	/// <summary>
	/// Returns a new array with dizi1's elements first and dizi2's after them, so files found later
	/// come before earlier results.
	/// </summary>
	public static string [] Birlestir(string [] dizi1,string [] dizi2)
	{
		string [] b = new string[dizi1.Length+dizi2.Length];
		dizi1.CopyTo(b,0);
		dizi2.CopyTo(b,dizi1.Length);
		return b;
	}
	
}
