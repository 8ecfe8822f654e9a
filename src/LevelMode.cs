/*
 * Menu that picks a mode. It seeds xp to 1000 when unset. Each button plays its clip and either
 * stores the mode (1 for career, 2 for free play) and loads scene 2, or quits.
 */
using UnityEngine;

public class LevelMode : MonoBehaviour
{
	AudioSource ad;
	void Start()
	{
		ad = gameObject.GetComponent<AudioSource> ();

	

		if (PlayerPrefs.GetInt ("xp") == 0) {
			PlayerPrefs.SetInt ("xp", 1000);
		}
	}

	public void CareerMode()
	{
		ad.PlayOneShot (ad.clip);
		PlayerPrefs.SetInt ("mode", 1);
		Application.LoadLevel (2);	
	}



	public void FreePlay()
	{
		ad.PlayOneShot (ad.clip);
		PlayerPrefs.SetInt ("mode", 2);
		Application.LoadLevel (2);
	}

	public void Quit()
	{
		ad.PlayOneShot (ad.clip);
		Application.Quit ();
	}
		
		

}
