/*
 * Base tutorial step. Each instance adds itself to TutorialManager's list on Awake, and the
 * manager calls CheckIfHappening every frame while that step is current. The base version shows
 * the shared indicator at indicatorPosition, or hides it.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public int order;
    public string explanation;
    public Transform indicatorPosition;
    public bool hasIndicator;
    void Awake()
    {
        TutorialManager.Instance.tutorials.Add(this);
    }

    public virtual void CheckIfHappening()
    {
        if(hasIndicator)
        {
            TutorialManager.Instance.indicator.gameObject.SetActive(true);
            TutorialManager.Instance.indicator.transform.position = indicatorPosition.position;
        }
        else
        {
            TutorialManager.Instance.indicator.gameObject.SetActive(false);
        }
    }
}
