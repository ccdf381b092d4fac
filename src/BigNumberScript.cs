/*
 * Plays the reveal for each drawn number: for SmallNum1 upward it copies that label's text, fades
 * and scales itself in, glides toward the label, hides, then shows the small label, and it repeats
 * this for the bonus ball if the stored flag is set. It reads the labels MainScript creates, so it
 * must run after they exist, and it deactivates its own object when done, which ends the
 * DeadSpeakScript loop.
 */
using UnityEngine;
using System.Collections;

public class BigNumberScript : MonoBehaviour {
	
	UILabel _uilabel;
	bool _pBall;
	
	public int timeToTween = 4;
	public float delayBetweenLoop = 6.0f;

	public IEnumerator GoBigNum () {
		Vector3 startingPos = transform.position;
		int _totalNumbers = PlayerPrefs.GetInt("totalnums");
		
		_uilabel = GetComponent<UILabel>();
		
		// Each pass starts from the saved position so every glide begins at the same spot.
		for(int i=0; i < _totalNumbers; i++) {
			transform.position = startingPos;
			GameObject _sn = GameObject.Find("SmallNum" + (i+1));
			UILabel _nl = _sn.GetComponent<UILabel>();
			string _ns = _nl.text;
			_uilabel.text = _ns;
			
			yield return StartCoroutine(FadeIn(4.5f));		

			yield return StartCoroutine(MoveTween(delayBetweenLoop, gameObject, _sn));
			
			_nl.alpha = 255;
		}
		
		_uilabel.alpha = 0;
					
		string _pBallText = PlayerPrefs.GetString("powerball");
		bool.TryParse(_pBallText, out _pBall);
					
		if(_pBall) {
			transform.position = startingPos;
			GameObject _sn = GameObject.Find("zPowerBall");
			UILabel _nl = _sn.GetComponent<UILabel>();
			_uilabel.color = _nl.color;
			string _ns = _nl.text;
			_uilabel.text = _ns;
			
			yield return StartCoroutine(FadeIn(4.5f));		

			yield return StartCoroutine(PowerBall(delayBetweenLoop, gameObject, _sn));
			
			_nl.alpha = 255;
		}
		
		gameObject.active = false;
	}
	
	IEnumerator FadeIn(float delay) {
		GetComponent<TweenAlpha>().Reset();
		GetComponent<TweenScale>().Play(true);
		
		yield return new WaitForSeconds(delay);
		
		GetComponent<TweenScale>().Reset();
	}
	
	IEnumerator MoveTween(float delay, GameObject _this, GameObject _that) {
		Vector2 _thatv2 = new Vector2(_that.transform.position.x,_that.transform.position.y);
		// With the defaults the 4-second tween finishes inside the 6-second wait, so the label is
		// hidden only after it arrives.
		TweenPosition.Begin(_this, timeToTween, _thatv2/2);
		yield return new WaitForSeconds(delay);
		_uilabel.alpha = 0;
	}
	
	IEnumerator PowerBall(float delay, GameObject _this, GameObject _that) {
		TweenPosition.Begin(_this, timeToTween, _that.transform.position/2);
		yield return new WaitForSeconds(delay);
	}
}
