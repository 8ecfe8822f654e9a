/*
 * Drives a vehicle-selection screen with three type pages; only page 0 lets the player step
 * through five cars. Each frame, Update recomputes spec texts, lock overlays and the select button
 * from the current indices and saved PlayerPrefs. Unlocking takes two clicks: UnlockButton opens a
 * confirm or insufficient-XP dialog, then Okay saves an unlock flag and deducts that vehicle's XP
 * cost. SelectButton saves a vehicle index under "car" and loads the gameplay scene for the saved
 * "mode". The indices count and Textcount are shared by every handler and are kept in range only
 * by showing and hiding the arrow buttons.
 */
using UnityEngine.UI;
using UnityEngine;

public class VehicleSelection : MonoBehaviour
{

    /// <summary>
    /// Five cars reached through count (0–4), which LeftButton and RightButton clamp by hiding the
    /// arrow at each end.
    /// </summary>
    public GameObject[] Cars;
    public GameObject[] Buses;
    public GameObject[] trucks;
    /// <summary>
    /// Type pages indexed by Textcount 0–2; the handlers test which one is active to learn the
    /// current type.
    /// </summary>
    public GameObject[] typeVehicleParent;
	/// <summary>
	/// Lock overlays 0–5, tied in VehicleLocking to the PlayerPrefs flags "car1" through "car6".
	/// </summary>
	public GameObject[] vehicleLocks;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject leftTypeBtn;
	public GameObject rightTypBtn;
	public GameObject InsufficientXPDailogue;
	public GameObject unlockDailogue;
	public GameObject loading;
	public GameObject selectBtn;

	public Text[] typeText;
	/// <summary>
	/// Slots 0–4 get horsepower, torque, drivetrain, mass, and either "UNLOCKED" or the XP price.
	/// </summary>
	public Text[] specsText;
	public Text completedLevelText;
	public Text xpText;
    /// <summary>
    /// Index of the visible type page, moved by LeftTypeButton and RightTypeButton and kept between
    /// 0 and 2.
    /// </summary>
    int Textcount;

	AudioSource ad;

	/// <summary>
	/// Index of the visible car on type page 0; it keeps its value while another type page is
	/// shown.
	/// </summary>
	int count;
    // Use this for initialization
    void Start()
    {
		// Every button handler plays this source's clip, so it has to be fetched before any click
		// arrives.
		ad=gameObject.GetComponent<AudioSource>();

	}

    // Update is called once per frame
    void Update()
    {
		// Runs every frame, so a change in count or a new unlock flag shows on the next frame
		// without an explicit refresh.
		VehicleLocking();

		// The "0" is a fixed prefix; a saved level of 3 shows as "LEVEL  03".
		completedLevelText.text="LEVEL  0"+PlayerPrefs.GetInt("level").ToString();
		xpText.text=PlayerPrefs.GetInt("xp").ToString()+"  XP";

    }


	//Left Button
	public void LeftButton()
	{
		ad.PlayOneShot(ad.clip);
		// Arrows page through Cars only; on any other type page the click only plays the sound.
		if (typeVehicleParent [0].activeSelf)
		{

			Cars[count].SetActive(false);
			count--;
			Cars[count].SetActive(true);
			rightButton.SetActive (true);

			// The left arrow is hidden at index 0, so count never drops below 0 through this
			// button.
			if (count == 0) {
				leftButton.SetActive (false);
			}

		}
	}

	//right button
	public void RightButton()
	{
		ad.PlayOneShot(ad.clip);
		if (typeVehicleParent [0].activeSelf)
		{
			Cars[count].SetActive(false);
			count++;
			Cars[count].SetActive(true);
			leftButton.SetActive (true);
			// The last car is index 4, the final slot of the five cars; hiding the arrow there
			// stops count from going past it.
			if (count == 4) {
				rightButton.SetActive (false);
			}

		}
	}

	//vehicle type left button
	public void LeftTypeButton()
	{
		ad.PlayOneShot(ad.clip);
		// Hides the current type's label and page before the index moves, so only one type is
		// visible at a time.
		typeText[Textcount].enabled=false;
		typeVehicleParent[Textcount].SetActive (false);
		Textcount--;
		typeText[Textcount].enabled=true;
		typeVehicleParent [Textcount].SetActive (true);
		rightTypBtn.SetActive (true);
		// Back on page 0, the car arrows reappear to match count: at 4 only left, at 0 only right,
		// otherwise both.
		if (Textcount == 0) {
			leftTypeBtn.SetActive (false);
			if (count == 4) {
				leftButton.SetActive (true);
			} else if (count == 0) {
				rightButton.SetActive (true);
			} else {
				rightButton.SetActive (true);
				leftButton.SetActive (true);
			}
		}

	}

	//vehicle type right button
	public void RightTypeButton()
	{
		ad.PlayOneShot(ad.clip);

		typeText[Textcount].enabled=false;
		typeVehicleParent[Textcount].SetActive (false);
		Textcount++;
		typeVehicleParent [Textcount].SetActive (true);
		typeText[Textcount].enabled=true;

		leftTypeBtn.SetActive (true);
		// Other type pages hold a single vehicle, so both car arrows are hidden.
		leftButton.SetActive (false);
		rightButton.SetActive (false);
		// Page 2 is the last type page; hiding the arrow keeps Textcount from reaching 3.
		if(Textcount == 2)
		{
			rightTypBtn.SetActive (false);
		}

	}

	//select vehicle button
	public void SelectButton()
	{
		ad.PlayOneShot(ad.clip);
		// Saved "car" values are 0–4 for the cars on page 0, 5 for page 1 and 6 for page 2.
		if (typeVehicleParent [0].activeSelf)
		{

			if (count == 0) {
				PlayerPrefs.SetInt ("car", 0);
				print ("Vehicle 1 selected");
				// Mode 1 loads scene 3 and mode 2 loads scene 4; any other mode saves the choice
				// but loads nothing.
				if (PlayerPrefs.GetInt ("mode") == 1) {
					loading.SetActive (true);

					Application.LoadLevel (3);


				} else if (PlayerPrefs.GetInt ("mode") == 2) {
					loading.SetActive (true);

					Application.LoadLevel (4);
					
				}

			} else if (count == 1) {
				PlayerPrefs.SetInt ("car", 1);
				print ("Vehicle 2 selected");
				if (PlayerPrefs.GetInt ("mode") == 1) {
					loading.SetActive (true);

					Application.LoadLevel (3);


				} else if (PlayerPrefs.GetInt ("mode") == 2) {
					loading.SetActive (true);

					Application.LoadLevel (4);

				}
			}
			else if(count == 2)
			{
				PlayerPrefs.SetInt ("car", 2);
				print ("Vehicle 3 selected");
				if (PlayerPrefs.GetInt ("mode") == 1) {
					loading.SetActive (true);

					Application.LoadLevel (3);


				} else if (PlayerPrefs.GetInt ("mode") == 2) {
					loading.SetActive (true);

					Application.LoadLevel (4);

				}
			}
			else if(count == 3)
			{
				PlayerPrefs.SetInt ("car", 3);
				print ("Vehicle 4 selected");
				if (PlayerPrefs.GetInt ("mode") == 1) {
					loading.SetActive (true);

					Application.LoadLevel (3);


				} else if (PlayerPrefs.GetInt ("mode") == 2) {
					loading.SetActive (true);

					Application.LoadLevel (4);

				}
			}
			else if(count == 4)
			{
				PlayerPrefs.SetInt ("car", 4);
				print ("Vehicle 5 selected");
				if (PlayerPrefs.GetInt ("mode") == 1) {
					loading.SetActive (true);

					Application.LoadLevel (3);
				} else if (PlayerPrefs.GetInt ("mode") == 2) {
					loading.SetActive (true);

					Application.LoadLevel (4);

				}
			}
		} else if (typeVehicleParent [1].activeSelf) {
			PlayerPrefs.SetInt ("car", 5);
			print ("Vehicle 6 selected");
			if (PlayerPrefs.GetInt ("mode") == 1) {
				loading.SetActive (true);

				Application.LoadLevel (3);


			} else if (PlayerPrefs.GetInt ("mode") == 2) {
				loading.SetActive (true);

				Application.LoadLevel (4);

			}

		}
		else if (typeVehicleParent [2].activeSelf) {
			PlayerPrefs.SetInt ("car", 6);
			print ("Vehicle 7 selected");
			if (PlayerPrefs.GetInt ("mode") == 1) {
				loading.SetActive (true);

				Application.LoadLevel (3);


			} else if (PlayerPrefs.GetInt ("mode") == 2) {
				loading.SetActive (true);

				Application.LoadLevel (4);

			}
		}
		else
		{
			print("Nothing selected");
		}
	}

	/// <summary>
	/// Each count block sets all five spec texts and all six overlays, showing only the current
	/// vehicle's lock when its flag is not 1. The type-page blocks run last, and because count
	/// keeps its old value they overwrite whatever the count block wrote, so pages 1 and 2 show
	/// their own data.
	/// </summary>
	void VehicleLocking()
	{

		//vehicle 1
		if (count == 0) {
			specsText [0].text = "300 HP";
			specsText [1].text = "407 NM";
			specsText [2].text = "RWD";
			specsText [3].text = "1630 KG";
			specsText [4].text = "UNLOCKED";
			selectBtn.SetActive (true);
			vehicleLocks[0].SetActive(false);
			vehicleLocks[1].SetActive(false);
			vehicleLocks[2].SetActive(false);
			vehicleLocks[3].SetActive(false);
			vehicleLocks[4].SetActive(false);
			vehicleLocks[5].SetActive(false);
		}
		//vehicle 2
		if (count == 1) {
			specsText [0].text = "380 HP";
			specsText [1].text = "500 NM";
			specsText [2].text = "RWD";
			specsText [3].text = "1600 KG";
			specsText [4].text = "8000 XP";
			vehicleLocks[1].SetActive(false);
			vehicleLocks[2].SetActive(false);
			vehicleLocks[3].SetActive(false);
			vehicleLocks[4].SetActive(false);
			vehicleLocks[5].SetActive(false);
			// PlayerPrefs.GetInt returns 0 for a missing key, so a car counts as locked until its
			// flag is set to 1.
			if (PlayerPrefs.GetInt ("car1") == 1) {
				vehicleLocks[0].SetActive(false);
				selectBtn.SetActive (true);
			}
			else
			{
				vehicleLocks[0].SetActive(true);
				selectBtn.SetActive (false);
			}
		} 
		//vehicle 3
		if (count == 2) {
			specsText [0].text = "360 HP";
			specsText [1].text = "371 NM";
			specsText [2].text = "RWD";
			specsText [3].text = "1504 KG";
			specsText [4].text = "9000 XP";
			vehicleLocks[0].SetActive(false);
			vehicleLocks[2].SetActive(false);
			vehicleLocks[3].SetActive(false);
			vehicleLocks[4].SetActive(false);
			vehicleLocks[5].SetActive(false);
			if (PlayerPrefs.GetInt ("car2") == 1) {
				vehicleLocks[1].SetActive(false);
				selectBtn.SetActive (true);
			}
			else
			{
				vehicleLocks[1].SetActive(true);
				selectBtn.SetActive (false);
			}
		}
		//vehicle 4
		if (count == 3) {
			specsText [0].text = "245 HP";
			specsText [1].text = "350 NM";
			specsText [2].text = "RWD";
			specsText [3].text = "1665 KG";
			specsText [4].text = "9500 XP";
			vehicleLocks[0].SetActive(false);
			vehicleLocks[1].SetActive(false);
			vehicleLocks[3].SetActive(false);
			vehicleLocks[4].SetActive(false);
			vehicleLocks[5].SetActive(false);

			if (PlayerPrefs.GetInt ("car3") == 1) {
				vehicleLocks[2].SetActive(false);
				selectBtn.SetActive (true);
			}
			else
			{
				vehicleLocks[2].SetActive(true);
				selectBtn.SetActive (false);
			}
		} 
		//vehicle 5
		if (count == 4) {
			specsText [0].text = "350 HP";
			specsText [1].text = "335 NM";
			specsText [2].text = "RWD";
			specsText [3].text = "1620 KG";
			specsText [4].text = "12000 XP";
			vehicleLocks[0].SetActive(false);
			vehicleLocks[1].SetActive(false);
			vehicleLocks[2].SetActive(false);
			vehicleLocks[4].SetActive(false);
			vehicleLocks[5].SetActive(false);
			if (PlayerPrefs.GetInt ("car4") == 1) {
				vehicleLocks[3].SetActive(false);
				selectBtn.SetActive (true);
			}
			else
			{
				vehicleLocks[3].SetActive(true);
				selectBtn.SetActive (false);
			}
		} 
		//trucks
		if (typeVehicleParent [1].activeSelf) {
			specsText [0].text = "480 HP";
			specsText [1].text = "2200 NM";
			specsText [2].text = "RWD";
			specsText [3].text = "5500 KG";
			specsText [4].text = "20000 XP";
			vehicleLocks[0].SetActive(false);
			vehicleLocks[1].SetActive(false);
			vehicleLocks[2].SetActive(false);
			vehicleLocks[3].SetActive(false);
			vehicleLocks[5].SetActive(false);
			if (PlayerPrefs.GetInt ("car5") == 1) {
				vehicleLocks[4].SetActive(false);
				selectBtn.SetActive (true);
			}
			else
			{
				vehicleLocks[4].SetActive(true);
				selectBtn.SetActive (false);
			}

		}
		//buses
		if (typeVehicleParent [2].activeSelf) {
			specsText [0].text = "390 HP";
			specsText [1].text = "520 NM";
			specsText [2].text = "AWD";
			specsText [3].text = "2100 KG";
			specsText [4].text = "18000 XP";
			vehicleLocks[0].SetActive(false);
			vehicleLocks[1].SetActive(false);
			vehicleLocks[2].SetActive(false);
			vehicleLocks[3].SetActive(false);
			vehicleLocks[4].SetActive(false);
			if (PlayerPrefs.GetInt ("car6") == 1) {
				vehicleLocks[5].SetActive(false);
				selectBtn.SetActive (true);
			}
			else
			{
				vehicleLocks[5].SetActive(true);
				selectBtn.SetActive (false);
			}

		}

	}

	/// <summary>
	/// Confirm handler for the unlock dialog, which only UnlockButton opens and only after the
	/// saved XP reached the vehicle's cost. It sets the flag and deducts the price, for example
	/// 10000 XP minus 9000 leaves 1000 when car 2 is unlocked. The next Update then hides that
	/// overlay and shows the select button.
	/// </summary>
	public void Okay()
	{
		if (typeVehicleParent [0].activeSelf && count == 1) {
			PlayerPrefs.SetInt ("car1", 1);
			PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") - 8000);
			unlockDailogue.SetActive (false);
		} else if (typeVehicleParent [0].activeSelf && count == 2) {
			PlayerPrefs.SetInt ("car2", 1);
			PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") - 9000);
			unlockDailogue.SetActive (false);
		} else if (typeVehicleParent [0].activeSelf && count == 3) {
			PlayerPrefs.SetInt ("car3", 1);
			PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") - 9500);
			unlockDailogue.SetActive (false);
		} else if (typeVehicleParent [0].activeSelf && count == 4) {
			PlayerPrefs.SetInt ("car4", 1);
			PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") - 12000);
			unlockDailogue.SetActive (false);
		}else if (typeVehicleParent [1].activeSelf) {
			PlayerPrefs.SetInt ("car5", 1);
			PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") - 20000);
			unlockDailogue.SetActive (false);
		}else if (typeVehicleParent [2].activeSelf) {
			PlayerPrefs.SetInt ("car6", 1);
			PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") - 18000);
			unlockDailogue.SetActive (false);
		}

	}
	//lock button
	public void UnlockButton()
	{
		ad.PlayOneShot(ad.clip);
		// Page 0 at count 0 matches no branch, because that car needs no unlock.
		if (typeVehicleParent [0].activeSelf && count == 1) {
			
			// A flag that is already set makes the click do nothing, so the dialog never reopens
			// for an owned vehicle.
			if (PlayerPrefs.GetInt ("car1") == 0) {
				// With 8500 XP this opens the unlock dialog for car 1 (cost 8000) but the
				// insufficient-XP dialog for car 2 (cost 9000).
				if (PlayerPrefs.GetInt ("xp") >= 8000) {
					unlockDailogue.SetActive (true);
				} else {
					InsufficientXPDailogue.SetActive (true);
				} 
			}
		} else if (typeVehicleParent [0].activeSelf && count == 2) {
			if (PlayerPrefs.GetInt ("car2") == 0) {
				if (PlayerPrefs.GetInt ("xp") >= 9000) {
					unlockDailogue.SetActive (true);
				} else {
					InsufficientXPDailogue.SetActive (true);
				}
			}
		} else if (typeVehicleParent [0].activeSelf && count == 3) {
			if (PlayerPrefs.GetInt ("car3") == 0) {
				if (PlayerPrefs.GetInt ("xp") >= 9500) {
					unlockDailogue.SetActive (true);
				} else {
					InsufficientXPDailogue.SetActive (true);
				}
			}
		} else if (typeVehicleParent [0].activeSelf && count == 4) {
			if (PlayerPrefs.GetInt ("car4") == 0) {
				if (PlayerPrefs.GetInt ("xp") >= 12000) {
					unlockDailogue.SetActive (true);
				} else {
					InsufficientXPDailogue.SetActive (true);
				}
			}
		} else if (typeVehicleParent [1].activeSelf) {
			if (PlayerPrefs.GetInt ("car5") == 0) {
				if (PlayerPrefs.GetInt ("xp") >= 20000) {
					unlockDailogue.SetActive (true);
				} else {
					InsufficientXPDailogue.SetActive (true);
				}
			}
		} else if (typeVehicleParent [2].activeSelf) {
			if (PlayerPrefs.GetInt ("car6") == 0) {
				if (PlayerPrefs.GetInt ("xp") >= 18000) {
					unlockDailogue.SetActive (true);
				} else {
					InsufficientXPDailogue.SetActive (true);
				}
			}
		}
	}

	public void CancelButton()
	{
		ad.PlayOneShot(ad.clip);
		// Closes whichever dialog is open, so one cancel button can serve both.
		if (unlockDailogue.activeSelf) {
			unlockDailogue.SetActive (false);
		} 
		if (InsufficientXPDailogue.activeSelf) {
			InsufficientXPDailogue.SetActive (false);
		}

	}

	public void BackBtn()
	{
		ad.PlayOneShot(ad.clip);
		// Loads scene 1 by build index.
		Application.LoadLevel (1);
	}

}
