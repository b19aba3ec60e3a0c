/*
 * Result screen after a level win. Start re-enables music, pays the selected level's reward into
 * the saved cash, unlocks the next level, and shows cross-promotion and video ads. Start also
 * increments levelCleared, so nextMissionClicked later saves the next level's number as the
 * selection before reloading scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelCompleted : MonoBehaviour {

	public Text rewardText;
	public Text currentBucksText;
	int levelCleared;

	void Start () {

		GameObject.Find ("MusicManager").GetComponent <AudioSource> ().enabled = true;

		levelCleared = PlayerPrefs.GetInt ("levelSelected");

		// PlayerPrefs.GetInt returns 0 for a missing reward key, so in that case the shown reward
		// is 0 and the cash stays the same.
		rewardText.text = "REWARD: " + PlayerPrefs.GetInt ("Level" + levelCleared + "Reward");

		int currentBucks = PlayerPrefs.GetInt ("CurrentCash");
		currentBucks += PlayerPrefs.GetInt ("Level" + levelCleared + "Reward");
		PlayerPrefs.SetInt ("CurrentCash" , currentBucks);
		PlayerPrefs.Save ();
		currentBucksText.text = string.Empty + currentBucks;

		levelCleared++;
		PlayerPrefs.SetInt ("Level" + levelCleared + "Locked" , 0);
		PlayerPrefs.Save ();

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
		Application.LoadLevel (1);

	}

	public void nextMissionClicked () {

		// Example: after clearing level 20, Start leaves levelCleared at 21, and this clamp brings
		// it back to 20 so the last level is selected again.
		if (levelCleared > 20) {

			levelCleared = 20;
		}
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		PlayerPrefs.SetInt ("levelSelected" , levelCleared);
		PlayerPrefs.Save ();
		Application.LoadLevel (1);
	}
}
