/*
 * Deactivates its game object one second after every enable, restarting the wait each time.
 */
using UnityEngine;
using System.Collections;

public class selfDisable : MonoBehaviour {

	void OnEnable(){
		StartCoroutine (DisableObject());
	}
	IEnumerator DisableObject(){
		yield return new WaitForSeconds (1f);
		gameObject.SetActive (false);
	}
}
