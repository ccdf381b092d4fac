/*
 * Runs the draw scene: it shows ads, reads the saved settings, plays a 20-second intro on the
 * status label, then draws unique numbers from 1 to the highest number and makes a hidden label
 * for each, plus a bonus-ball label if enabled. Last it lays out the table, activates BigNumbers
 * and the status script, and starts the reveal.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class MainScript : MonoBehaviour {
	
	public GameObject bigNumber;
	
	int _maxNumber;
	int _totalNumbers;
	public bool _pBall;
	
	public GameObject parentPanel;
	public GameObject parentLabel;
	public GameObject pbLabel;
	
	public GameObject deadspeak;
	
	public List<int> arrayOfInts;
	
	
	IEnumerator Start () {
			AdMobUnityPlugin.SetBanner("SMART_BANNER");
			AdMobUnityPlugin.ShowAds();
		
		_totalNumbers = PlayerPrefs.GetInt("totalnums");
		_maxNumber = PlayerPrefs.GetInt("highestnum");
		// Clamps the count so the unique draw below has enough values; for example, 10 numbers
		// with a highest of 8 draws 8.
		if (_totalNumbers > _maxNumber) _totalNumbers = _maxNumber;
		string _pBallText = PlayerPrefs.GetString("powerball");
		bool.TryParse(_pBallText, out _pBall);
		
		UILabel _dsl = deadspeak.GetComponent<UILabel>();
		
		yield return StartCoroutine(Wait(_dsl, deadspeak));
			
		// The retry loop keeps numbers unique; the cap above lets it end.
		for (int i = 0; i < _totalNumbers; i++) {
			int randnumb = Random.Range(1, _maxNumber + 1);
			while (arrayOfInts.Contains(randnumb)) {
				randnumb = Random.Range(1, _maxNumber + 1);
			}
			arrayOfInts.Add(randnumb);
			GameObject _n = NGUITools.AddChild(parentPanel, parentLabel);
			// Names count down, so with 5 numbers the first drawn becomes SmallNum5 and the last
			// SmallNum1, while the reveal walks SmallNum1 upward.
			_n.name = "SmallNum" + (_totalNumbers - i);
			UILabel _nn = _n.GetComponent<UILabel>();
			_nn.alpha = 0;
			_nn.text = randnumb.ToString();
		}
		if(_pBall) {
				// Drawn from the full range and not checked against arrayOfInts, so it can match a
				// main number.
				int randnumb = Random.Range (1, _maxNumber + 1);
				GameObject _pb = NGUITools.AddChild(parentPanel, pbLabel);
				_pb.name = "zPowerBall";
				UILabel _pbn = _pb.GetComponent<UILabel>();
				_pbn.alpha = 0;
				_pbn.text = randnumb.ToString();
			} 
			parentPanel.GetComponent<UITable>().Reposition();
		bigNumber.active = true;
		deadspeak.GetComponent<DeadSpeakScript>().enabled = true;
		bigNumber.SendMessage("GoBigNum", string.Empty, SendMessageOptions.DontRequireReceiver);
			
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel ("intro");
		}
	}
	
	IEnumerator Wait(UILabel _deadspl, GameObject _deadspeak) {
		yield return new WaitForSeconds(15);
		GameObject.Find("SkullSpiner").active = false;
		_deadspl.text = "I'm Getting Something..";
		_deadspeak.AddComponent("TypewriterEffect");
		yield return new WaitForSeconds(5);
	}
}
