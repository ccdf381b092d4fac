/*
 * Cycles the status text during the reveal: once enabled it appends seven phrases to the list,
 * then every 8 seconds shows a random one with a typewriter effect until the BigNumbers object
 * goes inactive, and then shows a closing line.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class DeadSpeakScript : MonoBehaviour {

public List<string> arrayOfStrings;

	int oldTextNumber;
	GameObject _bigNum; //BigNumbers

	IEnumerator Start() {
		UILabel _thisObjectLabel = gameObject.GetComponent<UILabel>();
		oldTextNumber = 1;
		arrayOfStrings.Add("Contacting The Dead");
		arrayOfStrings.Add("Hold Very Still");
		arrayOfStrings.Add("Do You Hear Whispers?");
		arrayOfStrings.Add("They Are Drawing Near");
		arrayOfStrings.Add("Is It Getting Cold?");
		arrayOfStrings.Add("I Hear Dead People");
		arrayOfStrings.Add("Is That A Heartbeat?");
		arrayOfStrings.TrimExcess();
		// The count includes any entries already set on the list in the Inspector, since the
		// phrases are appended after them.
		int _totalTexts = arrayOfStrings.Count;
		_bigNum = GameObject.Find("BigNumbers");
		// The active flag passed in is only a snapshot; TextChange re-reads _bigNum.active after
		// each change to decide whether to go on.
		yield return StartCoroutine(TextChange(8, _totalTexts, _bigNum.active, _thisObjectLabel, arrayOfStrings));
		
		_thisObjectLabel.text = "Goodluck!";
	}
	
	IEnumerator TextChange(float delay, int range, bool _bigNumbers, UILabel _thisObjectLabel, List<string> stringArray) {
		while(_bigNumbers){
			yield return new WaitForSeconds(delay);
			// Picks an index from 1 to range-1 and never repeats the previous pick. Starting
			// oldTextNumber at 1 keeps index 1 from being shown first.
			int textNumber = Random.Range(1, range);
			while(textNumber == oldTextNumber) {
				textNumber = Random.Range(1, range);
			}
			string newText = stringArray[textNumber];
			oldTextNumber = textNumber;
		
			_thisObjectLabel.text = newText;
			
			gameObject.AddComponent("TypewriterEffect");

			_bigNumbers = _bigNum.active;
		}
	}
}
