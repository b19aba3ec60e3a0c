/*
 * In-game pause menu and camera switcher. Pausing, by button or Escape, disables the current car's
 * RCCCarControllerV2, shows the pause image, sets Time.timeScale to 0 and requests ads; resume
 * undoes the first three. Replay and main menu set timeScale back to 1 before loading a scene,
 * since the scale is global and would otherwise stay at 0. cameraClicked steps through four views
 * kept in cameraPosition.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainGameUIManager : MonoBehaviour {

	public Image pauseGameObject;
	/// <summary>
	/// Current camera view, from 1 to 4; Start sets it to 1 without moving the camera.
	/// </summary>
	int cameraPosition;

	void Start () {

		cameraPosition = 1;
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			pauseClicked ();
		}
	}

	public void pauseClicked () {

		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		GameObject.Find ("ScriptManager").GetComponent <GameLogic> ().currentCar.GetComponent <RCCCarControllerV2> ().enabled = false;
		pauseGameObject.gameObject.SetActive (true);
		Time.timeScale = 0;

		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager>().showVideoAd();
	}

	public void resumeClicked () {

		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		GameObject.Find ("ScriptManager").GetComponent <GameLogic> ().currentCar.GetComponent <RCCCarControllerV2> ().enabled = true;
		Time.timeScale = 1;
		pauseGameObject.gameObject.SetActive (false);

	}

	public void replayClicked () {

		GameObject.Find("MusicManager").GetComponent <AudioSource> ().enabled = true;
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		Time.timeScale = 1;
		Application.LoadLevel (1);

	}

	public void mainMenuClicked () {

		GameObject.Find("MusicManager").GetComponent <AudioSource> ().enabled = true;
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		GameObject.Find ("CrossPromotion").GetComponent <CrossPromotion> ().showCPIcon();
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Cycles 1 to 2 to 3 to 4 and back to 1. View 2 pulls the follow camera out to distance 20.48
	/// and height 8.6. Views 3 and 4 turn RCCCarCamera off and set fixed local poses, with view 4
	/// turned 180 degrees. View 1 turns it back on at distance 10.98 and height 5.7.
	/// </summary>
	public void cameraClicked () {

		if (cameraPosition == 1)
		{
			cameraPosition = 2;

			Camera.main.GetComponent <RCCCarCamera> ().distance = 20.48f;
			Camera.main.GetComponent <RCCCarCamera> ().height = 8.6f;

		}

		else if (cameraPosition == 2)
		{
			cameraPosition = 3;

			Camera.main.GetComponent <RCCCarCamera> ().enabled = false;

			Camera.main.transform.localPosition = new Vector3(-0.882f , 3.058f , 0.955f);
			Camera.main.transform.localEulerAngles = new Vector3(16.78f , 0f , 0f);
		}
		else if (cameraPosition == 3)
		{
			cameraPosition = 4;

			Camera.main.GetComponent <RCCCarCamera> ().enabled = false;

			Camera.main.transform.localPosition = new Vector3(0.0f , 6.5f , 13.85f);
			Camera.main.transform.localEulerAngles = new Vector3(23.1f , 180f , 1.1f);
		}
		else if (cameraPosition == 4)
		{
			cameraPosition = 1;

			Camera.main.GetComponent <RCCCarCamera> ().enabled = true;
			Camera.main.GetComponent <RCCCarCamera> ().distance = 10.98f;
			Camera.main.GetComponent <RCCCarCamera> ().height = 5.7f;

		}
	}

}
