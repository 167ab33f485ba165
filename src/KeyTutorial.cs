/*
 * Tutorial step that completes once every button named in keys has been pressed, in any order.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;

// Specific Keys Used For Completing The TUtorial
public class KeyTutorial : Tutorial
{
    public List<string> keys = new List<string>();

    public override void CheckIfHappening()
    {
        // At most one key is removed per frame, and breaking right after RemoveAt avoids skipping
        // the element that shifts into index i.
        for(int i = 0; i < keys.Count; i++)
        {
            if(CrossPlatformInputManager.GetButtonDown(keys[i]))
            {
                keys.RemoveAt(i);
                break;
            }
        }

        if(keys.Count == 0)
        {
            TutorialManager.Instance.CompleteTutorial();
        }

        base.CheckIfHappening();
    }
}
