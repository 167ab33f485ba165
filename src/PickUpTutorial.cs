/*
 * Tutorial step that completes after AmmoPickup's static OnAmmoPicked event fires while this
 * component is enabled. The handler only sets a flag, and CheckIfHappening polls that flag.
 */
using UnityEngine;


public class PickUpTutorial : Tutorial
{
    public int ammoId;
    private bool picked;
    void OnEnable()
    {
        AmmoPickup.OnAmmoPicked += OnAmmoPicked;
    }

    void OnDisable()
    {
        AmmoPickup.OnAmmoPicked -= OnAmmoPicked;
    }

    public override void CheckIfHappening()
    {
        if(picked)
        {
            TutorialManager.Instance.CompleteTutorial();
        }
    }

    void OnAmmoPicked()
    {
        picked = true;
        Debug.Log("Ammo Picked");
    }
}
