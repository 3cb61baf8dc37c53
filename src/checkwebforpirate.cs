/*
 * Sets the static SuperWeapons flag to 1 when the page URL contains a fixed substring, otherwise
 * 0.
 */
using UnityEngine;

public class checkwebforpirate : MonoBehaviour {

	public static int SuperWeapons = 1;


	void Start () {
		if(Application.absoluteURL.IndexOf("dorvarix")>-1){
			checkwebforpirate.SuperWeapons = 1;
		}
		else{
			checkwebforpirate.SuperWeapons=0;
		}
	}

	void OnGUI(){
	}
}
