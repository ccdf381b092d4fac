/*
 * Forces the attached AudioSource on at start, and each OnSound message flips it on or off.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class SoundToggleScript : MonoBehaviour {
public AudioSource _as;

	void Start () {
		_as = gameObject.GetComponent<AudioSource>();
		_as.enabled = true;
		Debug.Log("AudioSource: " + _as);
		Debug.Log("AS Enabled: " + _as.enabled);
	}
	
	void OnSound() {
		_as.enabled = !_as.enabled;
		Debug.Log("AS Enabled: " + _as.enabled);
	}
}
