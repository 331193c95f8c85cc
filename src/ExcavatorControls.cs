/*
 * Each frame this moves at most one excavator joint, in the direction its slider leans away from
 * 0.5. The joint is picked by the first set flag among Exc_Body, Exc_Elbow, Exc_Arm and Exc_Hands.
 * The joint's signed angle stays inside its min/max limits, and Sound is switched on while the
 * joint moves. The hand joint sets or clears Exc_Down from its angle. When Exc_Down, inHand and
 * At_location are all true, the snow particle plays, the carried snow is hidden, and Objectives
 * drops by one after 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class ExcavatorControls : MonoBehaviour
{
	[Header("Excavator Parts")]
	public UnityEngine.UI.Slider Body;
	public Transform Body_T;
	public UnityEngine.UI.Slider Elbow;
	public Transform Elbow_T;
	public UnityEngine.UI.Slider Arm;
	public Transform Arm_T;
	public UnityEngine.UI.Slider Hand;
	public Transform Hand_T;
	
	[Header("Movement Ranges")]
	public float minBody;
	public float maxBody;
	public float minElbow, maxElbow, minArm, maxArm, minHand, maxHand;
    [Header("Excavator Sound")]
    public GameObject Sound;
    public GameObject SnowParticle;
    public GameObject SnowObject;
	

	/// <summary>
	/// Shared scratch value: the joint's current angle mapped from 0..360 into -180..180, so it can
	/// be compared with signed limits.
	/// </summary>
	private float angle;

	void Update ()
	{
        // inHand is cleared at once, so this block runs only once per carried load even though the
        // coroutine lasts 2.5 seconds.
        if (GameManager.Instance.Exc_Down && GameManager.Instance.inHand && GameManager.Instance.At_location)
        {
            SnowParticle.SetActive(true);
            SnowObject.SetActive(false);
            GameManager.Instance.inHand = false;
            StartCoroutine(DeactivateSnow());
        }

		// If several flags are set, the else-if chain lets body win, then elbow, then arm, then
		// hand.
		if (GameManager.Instance.Exc_Body) 
		{
			// A slider value of exactly 0.5 matches neither branch, so the joint stays still and
			// Sound keeps its last state.
			if(Body.value > 0.5) 
			{
				angle = Body_T.transform.localEulerAngles.y;
				// Example: a reading of 350 becomes -10 and is compared with minBody, instead of
				// being read as 350 against maxBody.
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle < maxBody) 
				{
					// The step is a fixed amount per frame: 0.4 degrees here, 0.3 for elbow and
					// arm, 1 for the hand. Turning speed therefore follows frame rate. The limit
					// is checked before the step, so the angle can pass a limit by one step.
					Body_T.localEulerAngles += new Vector3(0, 0.4f, 0);
                    Sound.SetActive(true);
				}
                else
                {
                    Sound.SetActive(false);
                }
			}
			else if(Body.value < 0.5)
			{
				angle = Body_T.transform.localEulerAngles.y;
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle > minBody)
				{
					Body_T.localEulerAngles -= new Vector3(0, 0.4f, 0);
                    Sound.SetActive(true);
				}
                else
                {
                    Sound.SetActive(false);
                }
			}
		}
		else if(GameManager.Instance.Exc_Elbow) 
		{
			if(Elbow.value > 0.5)
			{
				angle = Elbow_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle < maxElbow)
				{
					Elbow_T.localEulerAngles += new Vector3(0.3f, 0f, 0);
                    Sound.SetActive(true);
				}
                else
                {
                    Sound.SetActive(false);
                }
			}
			else if(Elbow.value < 0.5)
			{
				angle = Elbow_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle > minElbow)
				{
					Elbow_T.localEulerAngles -= new Vector3(0.3f, 0f, 0);
                    Sound.SetActive(true);
				}
                else
                {
                    Sound.SetActive(false);
                }
			}
		}
		else if(GameManager.Instance.Exc_Arm) 
		{
			if(Arm.value > 0.5)
			{
				angle = Arm_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle < maxArm)
				{
					Arm_T.localEulerAngles += new Vector3(0.3f, 0f, 0);
                    Sound.SetActive(true);
				}
                else
                {
                    Sound.SetActive(false);
                }
			}
			else if(Arm.value < 0.5)
			{
				angle = Arm_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle > minArm)
				{
					Arm_T.localEulerAngles -= new Vector3(0.3f, 0f, 0);
                    Sound.SetActive(true);
				}
                else
                {
                    Sound.SetActive(false);
                }
			}
		}
		else if(GameManager.Instance.Exc_Hands)
		{
			if(Hand.value > 0.5)
			{
				angle = Hand_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle < maxHand)
				{
					Hand_T.localEulerAngles += new Vector3(1f, 0f, 0);
                    // This tests the raw 0..360 reading. Above 330 (signed, above -30) clears
                    // Exc_Down.
                    if (Hand_T.localEulerAngles.x > 330)
                    {
                        GameManager.Instance.Exc_Down = false;
                    }
                    Sound.SetActive(true);
				}
                else
                {
                    Sound.SetActive(false);
                }
			}
			else if(Hand.value < 0.5)
			{
				angle = Hand_T.transform.localEulerAngles.x;
				angle = (angle > 180) ? angle - 360 : angle;
				if(angle > minHand)
				{
					Hand_T.localEulerAngles -= new Vector3(1f, 0f, 0);
                    // A raw reading of 289..330 (signed -71..-30) is the only range that sets
                    // Exc_Down, which the drop check at the top of Update needs.
                    if (Hand_T.localEulerAngles.x >= 289)
                    {
                        if (Hand_T.localEulerAngles.x <= 330)
                        {
                            GameManager.Instance.Exc_Down = true;
                        }
                    }
                    Sound.SetActive(true);
				}
                else
                {
                    Sound.SetActive(false);
                }
			}
		}
	}

    /// <summary>
    /// If this object is disabled or destroyed before the 2.5 seconds pass, the coroutine stops and
    /// Objectives is not decremented.
    /// </summary>
    IEnumerator DeactivateSnow()
    {
        yield return new WaitForSeconds(2.5f);
        SnowParticle.SetActive(false);
        GameManager.Instance.Objectives--;
    }
}
