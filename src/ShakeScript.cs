/*
 * Repeatedly shakes the target object in local space via iTween while shake stays true.
 */
using UnityEngine;
using System.Collections;

public class ShakeScript : MonoBehaviour {

public GameObject shakeObject;
public Vector3 xyz;
public bool shake = true;
public float shakeTime = 1;
public float delayTime = 4; 

	IEnumerator Start () {
		while(shake) {
			yield return StartCoroutine(Shaking(shakeObject, xyz, shakeTime, delayTime));
		}

	}
	
	IEnumerator Shaking(GameObject _shakingObject, Vector3 _xyz, float _shakeTime, float _delayTime) {
		Debug.Log("ShakeObject: " + _shakingObject + " _xyz: " + _xyz + " ShakeTime: " + _shakeTime + " Delay: " + _delayTime);
		iTween.ShakePosition(_shakingObject, iTween.Hash("amount", _xyz, "time", _shakeTime, "islocal", true));
		// The wait starts as the shake starts, so passes repeat every delayTime seconds, and
		// clearing shake takes effect after the current wait.
		yield return new WaitForSeconds(_delayTime);
	}
}
