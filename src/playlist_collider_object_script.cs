/*
 * While game_maneger's playlist_kont_scroll is true, playlist entries with one of two exact names
 * react as they pass this trigger. Entering ones are tinted, slid to local z -1 over one second
 * and remembered in secili_sarki. Leaving ones turn white and slide back to z 0. Any other
 * collider is ignored.
 */
using UnityEngine;

public class playlist_collider_object_script : MonoBehaviour {

	public GameObject game_maneger;
	public GameObject playlist_kont;
	public GameObject secili_sarki;
	public iTween.EaseType easing_type;
	
	public bool playlist_check = true;
	
	void OnTriggerEnter(Collider other){
		if( game_maneger.GetComponent<game_maneger>().playlist_kont_scroll && other.gameObject.name == "playlist_item_3D_text(Clone)" ){
			other.gameObject.renderer.material.color = Color.green;
			iTween.MoveTo(other.gameObject, iTween.Hash("z", -1 , "time", 1.0 ,"isLocal",true , "easetype",easing_type)); 
			// Both branches set this true, and nothing here sets it false.
			playlist_check = true;
			// The last entry to enter wins. Exit does not clear it, so it keeps an entry that has
			// left.
			secili_sarki = other.gameObject;
		}
		
		
		if( game_maneger.GetComponent<game_maneger>().playlist_kont_scroll && other.gameObject.name == "playlist_item_3D_text(Lite_paket)" ){
			other.gameObject.renderer.material.color = Color.red;
			iTween.MoveTo(other.gameObject, iTween.Hash("z", -1 , "time", 1.0 ,"isLocal",true , "easetype",easing_type)); 
			playlist_check = true;
			secili_sarki = other.gameObject;
		}
		
	}
	
	void OnTriggerExit(Collider other){
		// One exit handler resets both kinds of entry alike.
		if( game_maneger.GetComponent<game_maneger>().playlist_kont_scroll &&  ( other.gameObject.name == "playlist_item_3D_text(Clone)" || other.gameObject.name == "playlist_item_3D_text(Lite_paket)" ) ){
			other.gameObject.renderer.material.color = Color.white;
			iTween.MoveTo(other.gameObject, iTween.Hash("z", 0 , "time", 1.0 ,"isLocal",true , "easetype",easing_type)); 
		}
	}
}
