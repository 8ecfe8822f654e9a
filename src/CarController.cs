/*
 * Scores a driving lesson for the car this component sits on. While the stored "mode" preference
 * is 1, it checks speed, the seat belt and tagged trigger zones, adds or subtracts the XP kept in
 * PlayerPrefs, counts mistakes and shows a short message that a delayed Invoke clears. UI buttons
 * call the indicator, hazard, horn, camera and seat-belt toggles, which set the left, right and
 * haz flags. Update reads those flags to blink the lights and the GamePlay icons, while two
 * 0.4-second coroutines switch the shared Number phase between 1 and 2. Every frame it also
 * refreshes the XP, mistake and time texts on gp, and it calls gp.LevelFail once a test level
 * reaches three mistakes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CarController : MonoBehaviour
{
    /// <summary>
    /// Read from the same GameObject in Start; Update compares its speed against 60 and 10.
    /// </summary>
    RCCCarControllerV2 _check;
    /// <summary>
    /// Goes up on a wrong or missing indicator, a solid-line crossing or a crash; three or more
    /// fails a test level.
    /// </summary>
    int mistakeCount=0;

    public GamePlay gp;

    /// <summary>
    /// Latch so that OverSpeed fires once each time the speed goes above 60. It clears only when
    /// the speed drops below 60, so a speed of exactly 60 leaves it unchanged.
    /// </summary>
    private bool speedChk = false;
	public Camera cam;
	public Camera mainCamera;
	public GameObject belt;

	public Text commentText;
	/// <summary>
	/// Blink phase, either 1 or 2. Update picks the light states from it, and the waitforred and
	/// waitforblue coroutines switch it.
	/// </summary>
	private int Number = 1;
	private float speedCheck = 0.0f;
	private bool left;
	private bool right;
	private bool haz;
	private bool horn;
	/// <summary>
	/// Set once the unbelted warning has fired and never reset here, so that penalty applies at
	/// most once for each instance.
	/// </summary>
	private bool beltCheck = false;

	private bool camm;

	public Light leftIndicator;
	public Light RightIndicator;
	public AudioSource hornAudio;

	/// <summary>
	/// Seconds added up by Timer since this component began updating.
	/// </summary>
	private float TotalTime = 0;
	int roundedRestSecods;
	int displaySeconds;
	int displayMinutes;

	// Use this for initialization
	void  Start () {
		
        _check = GetComponent<RCCCarControllerV2>();
        commentText.text = "";
        Number = 1;
		leftIndicator.GetComponent<Light> ().intensity = 0;
		RightIndicator.GetComponent<Light> ().intensity = 0;

	}

	void Update() {
        // Only the scoring sits behind mode 1. Blinking, the HUD refresh, the timer and the
        // three-mistake check run in every mode.
        if (PlayerPrefs.GetInt("mode") == 1)
        {
            // Example: 65 on the first frame gives a penalty, 65 on the next frame gives none, 55
            // re-arms the latch, and a later 65 penalises again.
            if (_check.speed > 60 && !speedChk)
            {
                speedChk = true;
                OverSpeed();
            }
            else if (_check.speed < 60)
            {
                speedChk = false;
            }
            Debug.Log(mistakeCount);

            // An active belt object means the belt is unfastened; SeatBelt hides it.
            if (belt.activeSelf && _check.speed > 10)
            {
                print("Belt not active");
                if (!beltCheck)
                {
                    beltCheck = true;
                    commentText.text = "No Seat Belt! \n -50 XP";
                    // The 50 is taken only when XP is above zero, so 30 XP becomes -20 but 0 XP
                    // stays 0. Every penalty below follows the same rule.
                    if (PlayerPrefs.GetInt("xp") > 0)
                    {
                        PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") - 50);
                    }

                    Invoke("clearText", 2f);
                }
            }
        }
      
		// Each frame spent in a phase starts another 0.4 s coroutine, and the first one to finish
		// switches Number. The phase therefore flips about every 0.4 s for as long as any signal
		// is on.
		if (left)
		{
			// The left light is dark in phase 1 and lit in phase 2, the reverse of the right
			// light's pattern.
			if (Number == 1)
			{
				leftIndicator.GetComponent<Light> ().intensity = 0;
                gp.leftInd.color = new Color(255, 255, 255, 255);
                StartCoroutine(waitforred());

			}
			if (Number == 2)
			{
				leftIndicator.GetComponent<Light> ().intensity = 1.5f;
				gp.leftInd.color = new Color(125 / 255f, 1, 0, 1);
				StartCoroutine(waitforblue());

			}
		}


		if (right)
		{
			if (Number == 1)
			{
				RightIndicator.GetComponent<Light> ().intensity = 1.5f;
				gp.rightInd.color = new Color(125 / 255f, 1, 0, 1);
				StartCoroutine(waitforred());
			}
			if (Number == 2)
			{
				RightIndicator.GetComponent<Light> ().intensity = 0;
				gp.rightInd.color = new Color(255,255,255,255);
				StartCoroutine(waitforblue());
			}
		}

		// With hazards on, both lights sit at 1.15 in phase 1 and at 0 in phase 2.
		if (haz) {

			if (Number == 1) 
			{
				leftIndicator.GetComponent<Light> ().intensity = 1.15f;
				RightIndicator.GetComponent<Light> ().intensity = 1.15f;
				gp.hazard.color = new Color(255,0,0,255);
				StartCoroutine(waitforred());
			}
			if (Number == 2) 
			{
				RightIndicator.GetComponent<Light> ().intensity = 0;
				leftIndicator.GetComponent<Light> ().intensity = 0;
				gp.hazard.color = new Color(255,255,255,255);
				StartCoroutine(waitforblue());
			}

		}



        gp.XpText.text = "" + PlayerPrefs.GetInt("xp") + " XP";
        gp.xpText1.text = "" + PlayerPrefs.GetInt("xp") + " XP";
        gp.xpText2.text = "" + PlayerPrefs.GetInt("xp") + " XP";

        gp.mistakeCounterText.text = mistakeCount.ToString();
        gp.mistakeCountertxt1.text =  mistakeCount.ToString();
        // Turns an icon back to white when its flag is off, so an icon stopped mid-blink does not
        // stay coloured.
        if (!left)
        {
            gp.leftInd.color = new Color(255, 255, 255, 255);
        }
        if (!right)
        {
            gp.rightInd.color = new Color(255, 255, 255, 255);
        }
        if (!haz)
        {
            gp.hazard.color = new Color(255, 255, 255, 255);

        }
        Timer();
        // Runs only while gp.levelFaildailogue is inactive.
        if(gp._testLevel && mistakeCount >= 3 && !gp.levelFaildailogue.activeSelf)
        {
            gp.LevelFail();
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (PlayerPrefs.GetInt("mode") == 1)
        {
            // Only left alone earns +250. Right alone, or no indicator, counts as a mistake. With
            // hazards on, hazards() has cleared both flags, so this is scored as no indicator.
            if (col.tag == "Leftcheck")
            {
                print("In left check");
                if (left && !right)
                {
                    commentText.text = "Correct indicator \n +250 XP";
                    commentText.color = Color.green;

                    PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") + 250);
                    Invoke("ClearText", 1.5f);
                }
                else if (!left && right)
                {
                    commentText.text = "Wrong indicator \n -50 XP";
                    commentText.color = Color.red;
                    mistakeCount++;
                    if (PlayerPrefs.GetInt("xp") > 0)
                    {
                        PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") - 50);
                    }
                    Invoke("ClearText", 1.5f);
                }
                else if (!left && !right)
                {
                    commentText.text = "No indicator \n -50 XP";
                    commentText.color = Color.red;
                    mistakeCount++;
                    if (PlayerPrefs.GetInt("xp") > 0)
                    {
                        PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") - 50);
                    }
                    Invoke("ClearText", 1.5f);
                }
            }

            // Mirror of the left check: right alone is correct, and left alone or nothing is a
            // mistake.
            if (col.tag == "Rightcheck")
            {
                print("In right check");
                if (left && !right)
                {
                    commentText.text = "Wrong indicator \n -50 XP";
                    commentText.color = Color.red;
                    mistakeCount++;
                    if (PlayerPrefs.GetInt("xp") > 0)
                    {
                        PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") - 50);
                    }
                    Invoke("ClearText", 1.5f);
                }
                else if (!left && right )
                {
                    commentText.text = "Correct indicator \n +250 XP";
                    commentText.color = Color.green;
                    PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") + 250);
                    Invoke("ClearText", 1.5f);
                }
                else if (!left && !right )
                {
                    commentText.text = "No indicator \n -50 XP";
                    commentText.color = Color.red;
                    mistakeCount++;
                    if (PlayerPrefs.GetInt("xp") > 0)
                    {
                        PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") - 50);
                    }
                    Invoke("ClearText", 1.5f);
                }
            }

            if (col.tag == "SolidLineCheck")
            {
                print("Solid line crossed");
                   commentText.text = "Solid line crossed \n -50 XP";
                commentText.color = Color.red;
                if (PlayerPrefs.GetInt("xp") > 0)
                {
                    PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") - 50);
                }
                mistakeCount++;
                Invoke("ClearText", 1.5f);
            }
            // Fails the level at once without adding to mistakeCount.
            if(col.tag == "WrongWay")
            {
                commentText.text = "Wrong Way !";
                commentText.color = Color.red;
                gp.LevelFail();
                Invoke("ClearText", 1.5f);

            }

            // The 1000 XP bonus is added before gp.LevelComplete is called.
            if (col.tag == "MissionComplete")
            {
                PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") + 1000);
                gp.LevelComplete();
                print("Mission complete");
            }
        }
    }
        /// <summary>
        /// Target of the 1.5 s Invokes. Invoke finds methods by their string name, so the 2 s calls
        /// spelled "clearText" run the lowercase twin below, which does the same thing.
        /// </summary>
        void ClearText()
	{
		 commentText.text = "";
	}

	void OverSpeed()
	{
		commentText.text = "Over Speed ! -50 XP \n Speed limit 60 KMPH";
		commentText.color = Color.red;
		if (PlayerPrefs.GetInt ("xp") > 0) {
			PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") - 50);
		}
		Invoke("ClearText", 1.5f);
	}

	/// <summary>
	/// Not gated by mode, and it adds 250 XP on every call. Hiding belt also ends the unbelted
	/// check in Update.
	/// </summary>
	public void SeatBelt()
	{
			belt.SetActive (false);
		commentText.text = "Seat Belt on ! \n 250 XP";
		commentText.color = Color.green;
		PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") + 250);
		Invoke("clearText", 2f);
	}


	void clearText()
	{
		commentText.text = "";
	}

	/// <summary>
	/// Toggles the left signal. If hazards or the right signal is on, it clears them and turns the
	/// right light off first, so pressing left while right blinks leaves only left on. The enabled
	/// flags switch the lights on and off, while Update drives their intensity.
	/// </summary>
	public void leftInd()
	{
		if (!haz && !right) {
			 
			if (!left) {
				leftIndicator.enabled = true;
				left = true;
			} else if (left) {
				leftIndicator.enabled = false;
				left = false;
			}

		} else if (haz || right) 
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
	/// Mirror of leftInd for the right signal.
	/// </summary>
	public void rightInd()
	{
		if (!haz && !left ) {
		
			if (!right) {
				RightIndicator.enabled = true;
				right = true;
			} else if (right) {
				RightIndicator.enabled = false;
				right = false;
			}

		} else if (haz || left) 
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

	/// <summary>
	/// Turning hazards on clears both turn signals. Turning them off leaves all three flags false.
	/// </summary>
	public void hazards()
	{
		if (!right && !left ) {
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
		else if (right || left ) 
		{
			if (!haz)
			{
				right = false;
				left = false;

				RightIndicator.enabled = true;
				leftIndicator.enabled = true;
				haz = true;
			}
			else if (haz)
			{
				RightIndicator.enabled = false; 
				leftIndicator.enabled = false;
				haz = false;
			}
		}
	}

	/// <summary>
	/// Toggles the horn by enabling or disabling its AudioSource.
	/// </summary>
	public void Horn()
	{
		if (!horn) {
			hornAudio.enabled = true;
			horn = true;
		} else if (horn) {
			hornAudio.enabled = false;
			horn = false;
		}
	}

	/// <summary>
	/// Swaps which of the two cameras renders; camm records whether cam is the active one.
	/// </summary>
	public void CameraButton()
	{
		if (!camm) {
			mainCamera.enabled = false;
			cam.enabled = true;
			camm = true;
		} else {
			mainCamera.enabled = true;
			cam.enabled = false;
			camm = false;
		}
	}

	/// <summary>
	/// Moves the blink to phase 2 after 0.4 s.
	/// </summary>
	IEnumerator waitforred()
	{
		yield return new WaitForSeconds (0.4f);
		Number = 2;

	}
	IEnumerator waitforblue()
	{
		yield return new WaitForSeconds (0.4f);
		Number = 1;
	}

	/// <summary>
	/// Rounds up, so 0.2 s shows 00:01 and 61.3 s shows 01:02. Minutes never wrap, so 3700 s shows
	/// 61:40.
	/// </summary>
	public void Timer()
	{
		TotalTime += Time.deltaTime;
		roundedRestSecods = Mathf.CeilToInt (TotalTime);
		displaySeconds = roundedRestSecods % 60;
		displayMinutes = roundedRestSecods / 60;
        gp.TimeText.text =  string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
        gp.timeTxt1.text =  string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
    }
    /// <summary>
    /// Not gated by mode and costs no XP; it only adds a mistake.
    /// </summary>
    void OnCollisionEnter(Collision coll)
    {
        if(coll.gameObject.tag == "crashhh")
        {
            commentText.text = "CRASH !";
            commentText.color = Color.red;
            mistakeCount++;
            Invoke("ClearText", 1.5f);
        }
    }

}
