/*
 * Level-selection screen. It seeds the saved level to 1 when unset and every frame shows that
 * value and refreshes the lock icons. Level loads scene 4 and Back loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour
{
	public GameObject[] locks;
	public GameObject loading;
	public Text completedLevelText;
	AudioSource ad;
	void Start()//calling before first frame update
	{
		ad = gameObject.GetComponent<AudioSource> ();
		if (PlayerPrefs.GetInt ("level") == 0) {
			PlayerPrefs.SetInt ("level", 1);
		}


	}

	void Update()//called once per frame
	{
		// Runs every frame, so locks follow the saved level as soon as it changes.
		setLocks ();
		completedLevelText.text = PlayerPrefs.GetInt ("level").ToString ();
	}

	public void Level()//level button is clicked
	{
		ad.PlayOneShot (ad.clip);
		loading.SetActive (true);
		Application.LoadLevel (4);
	}

	public void setLocks()//set lock acc to level completed
	{
		// Level n hides locks 0 to n-2; level 4, for example, hides locks 0–2. Only level 1 shows
		// the locks again, and values above 6 change nothing.
		if (PlayerPrefs.GetInt ("level") == 1)
		{
			for (int i = 0; i < locks.Length; i++) {
				locks[i].SetActive(true);
			}
				
		}

		else if (PlayerPrefs.GetInt ("level") == 2)
		{
			locks [0].SetActive (false);
		}

		else if (PlayerPrefs.GetInt ("level") == 3)
		{
				locks [0].SetActive (false);
				locks [1].SetActive (false);
		}


		else if (PlayerPrefs.GetInt ("level") == 4)
		{
			locks [0].SetActive (false);
			locks [1].SetActive (false);
			locks [2].SetActive (false);
		}

		else if (PlayerPrefs.GetInt ("level") == 5)
		{
			locks [0].SetActive (false);
			locks [1].SetActive (false);
			locks [2].SetActive (false);
			locks [3].SetActive (false);
		}

		else if (PlayerPrefs.GetInt ("level") == 6)
		{
			locks [0].SetActive (false);
			locks [1].SetActive (false);
			locks [2].SetActive (false);
			locks [3].SetActive (false);
			locks [4].SetActive (false);
		}
	}

	public void Back()//back button is clicked
	{
		ad.PlayOneShot (ad.clip);
		Application.LoadLevel (1);
	}
}
