/*
 * Tutorial step that completes once the flag set through UpDown has been true for movementTime
 * seconds in total.
 */
using UnityEngine;


public class HoldButtonTutorial : Tutorial
{
    public string ButtonName;
    public float movementTime;
    private float timer;

    public bool isTrue;

    public void UpDown(bool b)
    {
        isTrue = b;
    }
    public override void CheckIfHappening()
    {
        Debug.Log(isTrue);
        if(isTrue)
        {
            // The timer is never reset, so time held across separate presses adds up toward
            // movementTime.
            timer += Time.deltaTime;
      
            if(timer >= movementTime)
            {
                TutorialManager.Instance.CompleteTutorial();
            }
        }

        base.CheckIfHappening();
    }
}
