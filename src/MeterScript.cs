/*
 * Fakes meter readings: while the object is active it draws random field, sound and temperature
 * values, shows them as text and slider positions, then waits 1 to 3 seconds by default.
 */
using UnityEngine;
using System.Collections;

public class MeterScript : MonoBehaviour {
	
	public UISlider emfMeterSlider;
	public UISlider soundSlider;
	public UISlider tempSlider;
	
	public UILabel emfTextLabel;
	public UILabel ambient;
	
	public float waitTimeMin = 1;
	public float waitTimeMax = 3;
	float _randnumb;
	float _sound;
	float _temp;
	
	IEnumerator Start () {
		while(gameObject.active) {
			_randnumb = Random.Range(1,30);
			emfTextLabel.text = _randnumb + "MG";
			_sound = Random.Range(1f,30f);
			_temp = Random.Range(1,11);
			ambient.text = _sound + " DB x " + _temp + "f";
			// Scales to 0..1: a field value of 29 gives about 0.97, and temperatures 1 to 10 give
			// 0 to 0.9.
			emfMeterSlider.sliderValue = (_randnumb/3)*.1f;
			soundSlider.sliderValue = (_sound/3)*.1f;
			tempSlider.sliderValue = (_temp-1)*.1f;
			float _wait = Random.Range(waitTimeMin, waitTimeMax);
			yield return StartCoroutine(Wait(_wait));

		}
	}
	
	IEnumerator Wait(float _wait) {
		yield return new WaitForSeconds(_wait);
	}
}
