/*
 * Sets up a driving level from the choices saved in PlayerPrefs, then runs its countdown. Awake
 * reads the level and mode, activates the matching level object, places the car at its spawn
 * point, and hooks up the camera, guide arrow and steering input. Update counts down each frame
 * outside freeplay. When time runs out it stops the car and starts a coroutine that loads scene 2
 * after three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameLogic : MonoBehaviour
{
    public Text timer;
    private float timeSpent;
    public float timeRemaining;

    
    public int currentLevel;
    public GameObject levelsContainer;
    private GameObject currentLevelGameObject;
    public float[] carYangle;
    public GameObject[] cars;
    public GameObject currentCar;

    void Awake()
    {
        currentLevel = PlayerPrefs.GetInt("levelSelected");

        Debug.Log(currentLevel);

        //set mode 1 = freeplay
        if (PlayerPrefs.GetInt("freeplayMode") == 1)
        {
            // Freeplay always uses level 1 and hides the timer's parent panel. The level is still
            // looked up for its spawn point and is deactivated at the end of Awake.
            currentLevel = 1;
            timer.transform.parent.gameObject.SetActive(false);
        }

        // The key is built from the level number, so level 3 reads "Level3Time".
        timeRemaining = PlayerPrefs.GetFloat("Level" + currentLevel + "Time");
        timer.text = "" + timeRemaining + " sec.";
        timeSpent = 0;

        // level selected
        foreach (Transform child in levelsContainer.transform)
        {
            // An exact name match is needed, e.g. "Level_3". With no match, currentLevelGameObject
            // stays null and the loops below throw.
            if (child.name == "Level_" + currentLevel)
            {
                currentLevelGameObject = child.gameObject;
                currentLevelGameObject.SetActive(true);
            }
        }

        // ending point
        GameObject endingPoint = null;
        foreach (Transform child in currentLevelGameObject.transform)
        {
            if (child.name == "Ending Point")
            {
                endingPoint = child.gameObject;
            }
        }

        // spawn player
        foreach (Transform child in currentLevelGameObject.transform)
        {
            if (child.name == "SpawnPoint")
            {
                // The spawn point's world position, shifted one unit on x, is written to the car's
                // local position.
                currentCar.transform.localPosition = new Vector3(child.position.x + 1f, child.position.y, child.position.z);
                // carYangle is zero-based, so level 3 uses carYangle[2].
                currentCar.transform.localEulerAngles = new Vector3(currentCar.transform.localEulerAngles.x, carYangle[currentLevel - 1], currentCar.transform.localEulerAngles.z);
            }
        }

        // set camera
        Camera.main.gameObject.transform.parent = currentCar.transform;
        Camera.main.GetComponent<RCCCarCamera>().playerCar = currentCar.transform;

        foreach (Transform child in currentCar.transform)
        {
            if (child.name == "Arrow")
            {
                // activate arrow in mode multiple player
                if (PlayerPrefs.GetInt("freeplayMode") == 2)
                {
                    // Only mode 2 keeps the arrow, aimed at the "Ending Point" child found above.
                    // Every other mode hides it.
                    child.GetComponent<LookAtTargetController>().Target = endingPoint.transform;
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
        }

        // change car input controler
        if (PlayerPrefs.GetInt("controlSelected") == 1)
        {
            // Value 1 selects the steering wheel, 2 turns off both wheel and accelerometer, and 3
            // selects the accelerometer. Any other value leaves the controller's settings
            // unchanged.
            currentCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            currentCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
        }
        else if (PlayerPrefs.GetInt("controlSelected") == 2)
        {
            currentCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
            currentCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        }
        else if (PlayerPrefs.GetInt("controlSelected") == 3)
        {
            currentCar.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
            currentCar.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        }

        if (PlayerPrefs.GetInt("freeplayMode") == 1)
        {
            currentLevelGameObject.SetActive(false);
        }

    }//end awake

    void Start()
    {            
        // Needs an object named "MusicManager" in the scene, or this call throws.
        GameObject.Find("MusicManager").GetComponent<AudioSource>().enabled = false;
        Debug.Log(timeRemaining);
    }//end start

    void Update()
    {

        Debug.Log (currentLevel);


        if (PlayerPrefs.GetInt("freeplayMode") == 1)
        {
            return;
        } else {        
            // The countdown ends at 2 seconds, not zero. The shown value is rounded, so 2.4
            // displays as "2 sec.".
            if (timeRemaining > 2f)
            {
                timeRemaining -= Time.deltaTime;
                timer.text = "" + Mathf.RoundToInt(timeRemaining) + " sec.";
                timeSpent += Time.deltaTime;
                // The elapsed time is stored and saved every frame, so the level-end scene can
                // read it.
                PlayerPrefs.SetFloat("timeSpentInGame", timeSpent);
                PlayerPrefs.Save();
            }
            else
            {
                // After time runs out, this branch runs every frame, so the engine stop, the
                // controller disable and the coroutine start all repeat until the scene changes.
                currentCar.GetComponent<RCCCarControllerV2>().KillOrStartEngine(0);
                currentCar.GetComponent<RCCCarControllerV2>().enabled = false;

                StartCoroutine(levelEnded());
            }
        }//else

    }//end update


    //level ended - return to menu (level end scene)
    IEnumerator levelEnded()
    {
        yield return new WaitForSeconds(3f);
        // Loads the scene at build index 2.
        Application.LoadLevel(2);
    }//end levelEnded



}
