/*
 * Stores a music_path string on a playlist entry and has no behaviour.
 */
using UnityEngine;

public class playlist_item : MonoBehaviour {
	
	public string music_path;
}
