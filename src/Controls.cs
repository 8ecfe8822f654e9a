/*
 * Runs the in-car controls: a seat-belt warning, turn indicators, hazard lights and a horn. The
 * button handlers flip the shared left, right, haz and horn flags and enable or disable the Light
 * and AudioSource components. Update reads those flags every frame and flashes the enabled lights
 * by setting their intensity from Number. Number alternates between 1 and 2 through the two
 * coroutines, each of which switches it after 0.4 seconds. An active belt object means the belt is
 * unfastened, and SeatBelt hides it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Controls : MonoBehaviour
{
	public GameObject belt;
	public Text commentText;
	float speedCheck;
	public Rigidbody PlayerCar;
	public RCCCarControllerV2 _chk;
	public Light leftIndicator;
	public Light RightIndicator;
	public AudioSource hornAudio;

	public bool left;
	public bool right;
	public bool haz;
	public bool horn;
	/// <summary>
	/// Set after the first warning and never cleared here, so the -250 XP message shows at most
	/// once per instance, even if speed drops and rises again.
	/// </summary>
	bool beltCheck;
	public int Number = 1;


	void Start()//calling before first frame update
	{
		commentText.text = string.Empty;
		Number = 1;
		leftIndicator.GetComponent<Light> ().intensity = 0;
		RightIndicator.GetComponent<Light> ().intensity = 0;
	}

	void Update()//called once per frame
	{
		if (belt.activeSelf && //belt is not fastened
		    _chk.speed > 10)//speed is > 10
		{
			print ("Belt not active");
			if (!beltCheck) {
				beltCheck = true;
				commentText.text = "No Seat Belt! \n -250 XP";
				// Invoke finds the method by this string, so renaming clearText silently stops the
				// text from clearing.
				Invoke ("clearText", 2);
			}
		}



		// The left side is dark in phase 1 and lit at 1.5 in phase 2, while the right side below
		// is lit in phase 1 and dark in phase 2, so the two sides flash out of step.
		if (left) {
			if (Number == 1) {
				leftIndicator.GetComponent<Light> ().intensity = 0;
				StartCoroutine (waitforred());
			}
			if (Number == 2) {
				leftIndicator.GetComponent<Light> ().intensity = 1.5f;
				StartCoroutine (waitforblue());
			}
		}

		if (right) {
			if (Number == 1) {
				RightIndicator.GetComponent<Light> ().intensity = 1.5f;
				StartCoroutine (waitforred());
			} 
			if (Number == 2) {
				RightIndicator.GetComponent<Light> ().intensity = 0;
				StartCoroutine (waitforblue());
			}
		}

		// Hazards light both sides together in phase 1 (left 1.15, right 1.5) and darken both in
		// phase 2.
		if (haz) {
			if (Number == 1) {
				leftIndicator.GetComponent<Light> ().intensity = 1.15f;
				RightIndicator.GetComponent<Light> ().intensity = 1.5f;
				StartCoroutine (waitforred());
			}

			if (Number == 2) {
				RightIndicator.GetComponent<Light> ().intensity = 0;
				leftIndicator.GetComponent<Light> ().intensity = 0;
				StartCoroutine (waitforblue());
			}
		}
	}

	public void SeatBelt()//button to fasten the belt
	{
		belt.SetActive (false);
		commentText.text = "Seat Belt on ! \n 250 XP";
		commentText.color = Color.green;
		Invoke ("clearText", 2);

	}


	void clearText()
	{
		commentText.text = string.Empty;
	}

	public void leftInd()//left indicator function
	{
		// With nothing else on, this is a plain toggle. Otherwise right and hazards are cleared
		// first and their right light is switched off, so these handlers keep at most one of the
		// three flags set.
		if (!haz &&!right) 
		{
			if (!left) {
				leftIndicator.enabled = true;
				left = true;
			} else if (left) {
				leftIndicator.enabled = false;
				left = false;
			}
		}


		else if(haz||right)
		{
			right = false;
			haz = false;
			if (!left) {
				leftIndicator.enabled = true;
				RightIndicator.enabled = false;
				left = true;
			} else if (left) {
				leftIndicator.enabled = false;
				RightIndicator.enabled = false;
				left = false;
			}
		}
	}

	/// <summary>
	/// Mirrors leftInd with the sides swapped.
	/// </summary>
	public void rightInd()
	{
		if (!haz &&!left) 
		{
			if (!right) {
				RightIndicator.enabled = true;
				right = true;
			} else if (right) {
				RightIndicator.enabled = false;
				right = false;
			}
		}

		else if(haz||left)
		{
			left = false;
			haz = false;
			if (!right) {
				RightIndicator.enabled = true;
				leftIndicator.enabled = false;
				right = true;
			} else if (right) {
				RightIndicator.enabled = false;
				leftIndicator.enabled = false;
				right = false;
			}
		}
	}



	public void hazards()
	{
		if (!right && !left) 
		{
			if (!haz) {
				RightIndicator.enabled = true;
				leftIndicator.enabled = true;
				haz = true;
			} else if (haz) {
				RightIndicator.enabled = false;
				leftIndicator.enabled = false;
				haz = false;
			}
		}


		else if(right||left)
		{
			if (!haz) {
				right = false;
				left = false;
				RightIndicator.enabled = true;
				leftIndicator.enabled = true;

				haz = true;
			} else if (haz) {
				RightIndicator.enabled = false;
				leftIndicator.enabled = false;
				haz = false;
			}
		}
	}

	/// <summary>
	/// Toggles the AudioSource component's enabled state instead of calling Play or Stop.
	/// </summary>
	public void Horn()
	{
		if (!horn) {
			hornAudio.enabled = true;
			horn=true;
		} else if (horn) {
			hornAudio.enabled = false;
			horn=false;

		}
	}

	IEnumerator waitforred()
	{
		yield return new WaitForSeconds(0.4f);
		Number = 2;
	}

	IEnumerator waitforblue()
	{
		yield return new WaitForSeconds(0.4f);
		Number = 1;
	}
}
