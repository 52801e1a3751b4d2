/*
 * Shows the splash for two seconds, then loads scene index 1.
 */
using UnityEngine;
using System.Collections;

public class MHUISplashView : MonoBehaviour{

	void  Start(){
	StartCoroutine(load());
}


public IEnumerator load(){
	yield return new WaitForSeconds(2);
	Application.LoadLevel(1);
	}
}
