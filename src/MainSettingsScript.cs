/*
 * Drives the settings screen: on first run it stores defaults of 5 numbers, a highest number of 58
 * and the bonus ball on, and later runs load the stored values into the labels and checkbox. UI
 * callbacks write each change straight to PlayerPrefs, which the draw scene reads.
 */
using UnityEngine;

public class MainSettingsScript : MonoBehaviour {
	
	public bool pBall;
	public int totalNumbers;
	public int highestNumber;
	
	public GameObject totalNumbersLabel;
	public GameObject highestNumberLabel;
    public UICheckbox powerballBox;
	
	string pBallText;
	
	void Start () {
			AdMobUnityPlugin.HideAds(); //just in case
			AdMobUnityPlugin.SetBanner("SMART_BANNER");
			
		bool hasSettings = PlayerPrefs.HasKey("totalnums");

		if(hasSettings) {
			totalNumbers = PlayerPrefs.GetInt("totalnums");
			UILabel totalLabel = totalNumbersLabel.GetComponent<UILabel>();
			totalLabel.text = totalNumbers.ToString();
			highestNumber = PlayerPrefs.GetInt("highestnum");
			UILabel highestLabel = highestNumberLabel.GetComponent<UILabel>();
			highestLabel.text = highestNumber.ToString();	
			pBallText = PlayerPrefs.GetString("powerball"); 
			bool.TryParse(pBallText, out pBall);  
			powerballBox.isChecked = pBall;
		} else {
			pBall = true;
				PlayerPrefs.SetString("powerball", "true");
				PlayerPrefs.SetInt("totalnums", 5);
				UILabel totalLabel = totalNumbersLabel.GetComponent<UILabel>();
				totalLabel.text = "5";
				PlayerPrefs.SetInt("highestnum", 58);
				UILabel highestLabel = highestNumberLabel.GetComponent<UILabel>();
				highestLabel.text = "58";
		}
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	void OnCheckPB() {
					// Flips the stored flag rather than reading the checkbox, so it matches the
					// box only while each checkbox change sends this message once.
					if(pBall) {
					pBall = false;
					PlayerPrefs.SetString("powerball", "false");
				} else {
					pBall = true;
					PlayerPrefs.SetString("powerball", "true");
				} 
	}
	
	void OnTotalNums(string tNumbers) {
		// A string that doesn't parse leaves 0, and that 0 is stored.
		int.TryParse(tNumbers, out totalNumbers);
		PlayerPrefs.SetInt("totalnums", totalNumbers);
	}
		
	void OnHighestNum(string hNumber) {
		int.TryParse(hNumber, out highestNumber);
		PlayerPrefs.SetInt("highestnum", highestNumber);
	}
		     
}
