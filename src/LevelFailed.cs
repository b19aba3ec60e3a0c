/*
 * Result screen after a lost level: it re-enables music, shows the saved cash without changing it,
 * and triggers cross-promotion and video ads.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelFailed : MonoBehaviour {

	public Text currentBucksText;

	void Start () {

		GameObject.Find ("MusicManager").GetComponent <AudioSource> ().enabled = true;
		int currentBucks = PlayerPrefs.GetInt ("CurrentCash");		
		currentBucksText.text = string.Empty + currentBucks;

		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager>().showVideoAd();

	}

	public void mainMenuClicked () {

		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		GameObject.Find ("CrossPromotion").GetComponent <CrossPromotion> ().showCPIcon ();
		Application.LoadLevel(0);
	}
	public void replayClicked () {

		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		// Unlike LevelCompleted, this screen writes nothing to PlayerPrefs, so levelSelected keeps
		// its earlier value.
		Application.LoadLevel (1);

	}
}
