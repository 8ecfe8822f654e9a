/*
 * Sets up a driving scene from saved preferences and handles its in-game buttons. Start activates
 * the car whose index matches the saved car value and points the camera at it. By the saved mode,
 * it then activates one level object and places the car at that level's start point, with separate
 * offsets for cars 5 and 6. Every later handler uses the active car chosen there. The control
 * buttons forward to its CarController, while pause, complete and fail disable its
 * RCCCarControllerV2 and set Time.timeScale to 0. Completing a level can also advance the saved
 * level and openLevels counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
	public GameObject[] cars;
	public GameObject[] levels;

	public GameObject PauseDailogue;
	public GameObject MissionCompleteDailogue;
	public GameObject levelFaildailogue;
	public GameObject loading;
	public GameObject testLevelTutorialDailogue;
	public GameObject tutorialDailogue;

	public Image leftInd;
	public Image rightInd;
	public Image hazard;
	int count;
	int selectedVehicle;
	int levelNumber;
	GameObject activeCar;
	/// <summary>
	/// Starts at 1 and keeps that value for any saved level outside 1–6. LevelComplete compares it
	/// with openLevels.
	/// </summary>
	int currentMission = 1;
	public bool _testLevel;
	public Text mistakeCounterText;
	public Text TimeText;
	public Text XpText;
	public Text xpText1;
	public Text xpText2;
	public Text mistakeCountertxt1;
	public Text timeTxt1;
	void Start()//calling before first frame update
	{
		// GetInt returns 0 for a missing key, so this seeds openLevels to 1 on the first run.
		if (PlayerPrefs.GetInt ("openLevels") == 0) 
		{
			PlayerPrefs.SetInt ("openLevels", 1);
		}


		count = 0;

		// Only the car whose index equals the saved car value is activated; the other cars keep
		// their scene state. If no index matches, activeCar stays null.
		while(count < cars.Length)//get selected car from previous menu
		{
			selectedVehicle = PlayerPrefs.GetInt("car");
			if (selectedVehicle == count) {
				cars [count].SetActive (true);
				Camera.main.GetComponent<RCCCarCamera>().playerCar = cars[count].transform;
				activeCar = cars [count];
			}
			// Car index 5 gets a farther, higher camera. The test does not depend on count, so it
			// repeats on every pass with the same result.
			if (PlayerPrefs.GetInt("car") == 5)
			{
				Camera.main.GetComponent<RCCCarCamera>().distance = 11;
				Camera.main.GetComponent<RCCCarCamera>().height = 5.5f;
			}
			count++;
		}

		// Mode 1 is stored by LevelMode.CareerMode, and mode 2 by FreePlay.
		if (PlayerPrefs.GetInt ("mode") == 1)/// Campaign Mode Levels
		{



			levelNumber = PlayerPrefs.GetInt("level");

			// Each level n activates levels[n-1] and hides the lower-indexed level objects;
			// higher-indexed ones are left as they are.
			if (levelNumber == 1)
			{
				levels [0].SetActive (true);


				// cars[5] and cars[6] get their own spawn points, mainly at different heights
				// (10.15 and 10.88 against 9.972 here). Every other car shares the third point.
				if (activeCar == cars [5]) {

					activeCar.transform.position = new Vector3 (153.3f, 10.15f, -241.6f);
					activeCar.transform.eulerAngles = new Vector3 (0, 180, 0);
					} 
				else if (activeCar == cars [6])
				{

					activeCar.transform.position = new Vector3 (153f, 10.88f, -239.62f);
					activeCar.transform.eulerAngles = new Vector3 (0, 180, 0);
				}
				else {

					activeCar.transform.position = new Vector3 (153.73f, 9.972f, -239f);
					activeCar.transform.eulerAngles = new Vector3 (0, 180, 0);
					}

		

				currentMission = 1;
				Time.timeScale = 1;	
			}

			else if (levelNumber == 2)
			{
				levels [1].SetActive (true);
				levels [0].SetActive (false);

				if (activeCar == cars [5]) {
					activeCar.transform.position = new Vector3 (285.19f, 10.152f, -185.3f);
					activeCar.transform.eulerAngles = new Vector3 (0, 0, 0);
				} else if (activeCar == cars [6]) {
					activeCar.transform.position = new Vector3 (284.85f, 10.88f, -184.35f);
					activeCar.transform.eulerAngles = new Vector3 (0, 0, 0);
				} else {
					activeCar.transform.position = new Vector3 (285.89f, 9.972f, -182.8f);
					activeCar.transform.eulerAngles = new Vector3 (0, 0, 0);
				}

				currentMission = 2;
				Time.timeScale = 1;	
			}

			else if (levelNumber == 3)
			{
				levels [1].SetActive (false);
				levels [0].SetActive (false);
				levels [2].SetActive (true);





				// Level 3 reuses level 1's start points and heading.
				if (activeCar == cars [5]) {

					activeCar.transform.position = new Vector3 (153.3f, 10.15f, -241.6f);
					activeCar.transform.eulerAngles = new Vector3 (0, 180, 0);
				} 
				else if (activeCar == cars [6])
				{ 

					activeCar.transform.position = new Vector3 (153f, 10.88f, -239.62f);
					activeCar.transform.eulerAngles = new Vector3 (0, 180, 0);
				}
				else {

					activeCar.transform.position = new Vector3 (153.73f, 9.972f, -239f);
					activeCar.transform.eulerAngles = new Vector3 (0, 180, 0);
					
				}

				currentMission = 3;
				Time.timeScale = 1;	
			}

			else if (levelNumber == 4) {
				levels [3].SetActive (true);
				levels [1].SetActive (false);
				levels [0].SetActive (false);
				levels [2].SetActive (false);



				if (activeCar == cars [5]) {

					activeCar.transform.position = new Vector3 (-197f, 0.26f, -115.9f);
					activeCar.transform.eulerAngles = new Vector3(0,180,0);
				} 
				else if ( activeCar == cars [6])
				{ 

					activeCar.transform.position = new Vector3 (-197.35f, 0.84f, -114.92f);
					activeCar.transform.eulerAngles =new Vector3(0,180,0);
				}
				else
				{
					activeCar.transform.position = new Vector3 (-197.9f, 0.216f, -112.9f);
					activeCar.transform.eulerAngles = new Vector3(0,180,0);
				}
				currentMission = 4;
				Time.timeScale = 1;	
			}
			else if (levelNumber == 5) {
				levels [4].SetActive (true);
				levels [1].SetActive (false);
				levels [0].SetActive (false);
				levels [2].SetActive (false);
				levels [3].SetActive (false);
			

				if (activeCar == cars [5]) {
					
					activeCar.transform.position = new Vector3 (-382.8f, 15.07f, 419.99f);
					activeCar.transform.eulerAngles = new Vector3(0,0,0);
				} 
				else if ( activeCar == cars [6])
				{
					
					activeCar.transform.position = new Vector3 (-383.97f, 15.67f, 420.92f);
					activeCar.transform.eulerAngles =new Vector3(0,0,0);
				}
				else
				{ 
					activeCar.transform.position = new Vector3 (-383.9f, 14.97f, 419.85f);
					activeCar.transform.eulerAngles = new Vector3(0,0,0);
				}
				currentMission = 5;
				Time.timeScale = 1;	
			}

		else if (levelNumber == 6)
		{
				levels [5].SetActive (true);
				levels [1].SetActive (false);
				levels [0].SetActive (false);
				levels [2].SetActive (false);
				levels [3].SetActive (false);
				levels [4].SetActive (false);

				if (activeCar == cars [5]) {
				activeCar.transform.position = new Vector3 (229.02f, 10.18f, 21.12f);
				activeCar.transform.eulerAngles = new Vector3(0,185,0);
				} 
				else if ( activeCar == cars [6])
			    {
				activeCar.transform.position = new Vector3 (228.02f, 10.85f, 22.12f);
				activeCar.transform.eulerAngles =new Vector3(0,185,0);
				}

			    else
				{ 
				activeCar.transform.position = new Vector3 (228.02f, 10.165f, 24.12f);
				activeCar.transform.eulerAngles = new Vector3(0,185,0);
				}
				// Level 6 is the only one that sets _testLevel, which opens the test tutorial
				// instead of the normal one below.
				_testLevel = true;
				currentMission = 6;
				Time.timeScale = 1;	
			}


			else
			{
				// Any other saved value, such as 0 or 7, activates levels[4] with level 4's start
				// points and leaves currentMission at 1.
				levels [4].SetActive (true);
				levels [0].SetActive (false);
				levels [1].SetActive (false);
				levels [2].SetActive (false);
				levels [3].SetActive (false);
				levels [5].SetActive (false);


				if (activeCar == cars [5]) {

					activeCar.transform.position = new Vector3 (-197f, 0.26f, -115.9f);
					activeCar.transform.eulerAngles = new Vector3(0,180,0);
				} 
				else if ( activeCar == cars [6])
				{ 

					activeCar.transform.position = new Vector3 (-197.35f, 0.84f, -114.92f);
					activeCar.transform.eulerAngles =new Vector3(0,180,0);
				}
				else
				{
					activeCar.transform.position = new Vector3 (-197.9f, 0.216f, -112.9f);
					activeCar.transform.eulerAngles = new Vector3(0,180,0);
				}

				Time.timeScale = 1;	
			}



			// currentMission is below 6 for levels 1–5 and for the fallback, so only level 6 skips
			// the normal tutorial.
			if (currentMission < 6) {
				tutorialDailogue.SetActive (true);
			}
		
			if (_testLevel) {
				testLevelTutorialDailogue.SetActive (true);
			}
		}
		else if (PlayerPrefs.GetInt ("mode") == 2) 
		{
			// Free play uses level 1's start points with all six level objects hidden.
			if (activeCar == cars [5]) {

				activeCar.transform.position = new Vector3 (153.3f, 10.15f, -241.6f);
				activeCar.transform.eulerAngles = new Vector3 (0, 180, 0);
			} 
			else if (activeCar == cars [6])
			{ 

				activeCar.transform.position = new Vector3 (153f, 10.88f, -239.62f);
				activeCar.transform.eulerAngles = new Vector3 (0, 180, 0);
			}
			else {

				activeCar.transform.position = new Vector3 (153.73f, 9.972f, -239f);
				activeCar.transform.eulerAngles = new Vector3 (0, 180, 0);

			}
				
			levels [4].SetActive (false);
			levels [0].SetActive (false);
			levels [1].SetActive (false);
			levels [2].SetActive (false);
			levels [3].SetActive (false);
			levels [5].SetActive (false);
			Time.timeScale = 1;	
		}
			
	}

	void Update()//called once per frame
	{
	}



	/// <summary>
	/// The indicator, hazard, horn, belt and camera handlers only forward to the CarController on
	/// the car chosen in Start.
	/// </summary>
	public void LeftIndicator()
	{
		activeCar.GetComponent<CarController>().leftInd();
	}

	public void RightIndicator()
	{
		activeCar.GetComponent<CarController>().rightInd();
	}

	public void Hazards()
	{
		activeCar.GetComponent<CarController>().hazards();
	}

	public void Horn()
	{
		activeCar.GetComponent<CarController>().Horn();
	}

	public void SeatBelt()
	{
		activeCar.GetComponent<CarController>().SeatBelt();
	}

	public void CameraButton()
	{
		activeCar.GetComponent<CarController>().CameraButton();
	}

	public void Pause()
	{
		// Freezing time and disabling the car controller together stop both physics and driving
		// input; Resume restores both.
		Time.timeScale = 0.0f;
		activeCar.GetComponent<RCCCarControllerV2>().enabled = false;
		PauseDailogue.SetActive(true);

	}

	public void Resume()
	{
		Time.timeScale = 1.0f;
		PauseDailogue.SetActive(false);
		activeCar.GetComponent<RCCCarControllerV2>().enabled = true;	
	}

	public void MainMenu()
	{
		loading.SetActive(true);
		Application.LoadLevel(1); // 1 is the id of mainMenuScene
		// timeScale is global and persists across scene loads, so it is reset here after a pause
		// or end dialog set it to 0.
		Time.timeScale = 1f;
	}

	public void Restart()
	{
		loading.SetActive(true);
		// Scene index 4 is the same scene that LevelSelection.Level opens.
		Application.LoadLevel(4);
		Time.timeScale = 1f;
	}

	public void LevelComplete()
	{
		// Find returns null unless a GameObject named Ad Controller exists, and that object must
		// carry GoogleMobileAdsDemoScript.
		GameObject.Find("Ad Controller").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		// Progress advances only when the newest unlocked mission is finished. With openLevels 3
		// and currentMission 3, level and openLevels both become 4. Replaying mission 2 changes
		// nothing. Because level must be below 7, the saved level can reach 7 at most.
		if (currentMission == PlayerPrefs.GetInt ("openLevels") && PlayerPrefs.GetInt ("level") < 7) {
			PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
			PlayerPrefs.SetInt ("openLevels", PlayerPrefs.GetInt ("openLevels") + 1);
		}
		Debug.Log (PlayerPrefs.GetInt ("level"));
		Time.timeScale = 0.0f;
		MissionCompleteDailogue.SetActive (true);
		activeCar.GetComponent<RCCCarControllerV2> ().enabled = false;
	}

	public void NextLevel()
	{
		loading.SetActive (true);
		Application.LoadLevel (3); 
		Time.timeScale = 1f;
	}


	public void LevelFail()
	{
		activeCar.GetComponent<RCCCarControllerV2>().enabled = false;
		Time.timeScale = 0.0f;
		levelFaildailogue.SetActive (true);
	}

	public void DailogueCancelButton()
	{
		// Closes whichever tutorial dialog Start opened.
		if (tutorialDailogue.activeSelf) {
			tutorialDailogue.SetActive (false);
		}
		if (testLevelTutorialDailogue.activeSelf) {
			testLevelTutorialDailogue.SetActive (false);
		}
	}




}
