/*
 * Play button: plays its click clip, then loads scene 1.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	AudioSource aud;
	// Use this for initialization
	void Start () {
		aud = gameObject.GetComponent<AudioSource> ();
	}

	public void PlayBtn()
	{
		aud.PlayOneShot (aud.clip);
		Application.LoadLevel(1);
	}
}
