/*
 * Runs tutorial steps in order. Steps register themselves, Start picks the step with order 0,
 * Update polls the current step each frame, and each completion moves to order + 1. When the next
 * order exceeds the registered count minus one, training ends: a completion message is shown, the
 * level objective count drops once, and the VehicleSelection scene loads after five seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour
{
    public GameObject tutorialPanel;
    public Text expText;
    public GameObject loading;
    public Transform indicator;
    public List<Tutorial> tutorials = new List<Tutorial>();
    private Tutorial currentTutorial;

    static TutorialManager _instance;
    public static TutorialManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType<TutorialManager>();
            }

            if(_instance == null)
            {
                Debug.LogError("No Tutorial Manager Instance In The Scene");
            }

            return _instance;
        }
    }

    public int Current;

    void Start()
    {
        tutorialPanel.SetActive(true);
        // Each step's Awake runs before this Start, so the step list is already filled here.
        currentTutorial = GetTutorialByOrder(0);
        expText.text = currentTutorial.explanation;
        Current = 1;
    }

    void Update()
    {
        if(currentTutorial)
        {
            currentTutorial.CheckIfHappening();
        }

    }

    public void CompleteTutorial()
    {
        SetNextTutorial(currentTutorial.order + 1);
    }

    public void SetNextTutorial(int currentOrder)
    {
        // Orders are expected to run from 0 to Count - 1; for example, with three steps, finishing
        // order 2 asks for 3, which ends training.
        if(currentOrder > (tutorials.Count - 1))
        {   
            CompleteAllTutorials();
            return;
        }

        currentTutorial = GetTutorialByOrder(currentOrder);
        // A gap in the orders leaves currentTutorial null, and Update then stops polling.
        if(currentTutorial == null)
            return;
        expText.text = currentTutorial.explanation;
    }

    public void CompleteAllTutorials()
    {
        expText.text = "You Have Completed The \n\n Training";
        StartCoroutine(CompleteT());
        UpdateLevel();
        // The gameover guard ensures the objective is decremented and the level checked only once.
        if(!GameManager.Instance.gameover)
        {
            GameManager.Instance.gameover = true;            
            LevelManager.Instance.Objectives--;
            LevelManager.Instance.OnLevelCheck();
        }
       
    }

    IEnumerator CompleteT()
    {
        yield return new WaitForSeconds(5f);
        Application.LoadLevel("VehicleSelection");
    }

    public Tutorial GetTutorialByOrder(int order)
    {
        for(int i = 0; i < tutorials.Count; i++)
        {
            if(tutorials[i].order == order)
            {
                return tutorials[i];
            }
        }

        return null;
    }

    void UpdateLevel()
    {
    }
}
