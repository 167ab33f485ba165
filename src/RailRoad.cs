/*
 * Track junction. When the Player enters its trigger, time freezes and the junction panel shows. A
 * path choice sent through TrainHandler.OnPathChosen is applied only by the junction whose flag is
 * set: it hides all paths, shows the chosen one and resumes time. Leaving the trigger also resumes
 * time.
 */
using UnityEngine;

public class RailRoad : MonoBehaviour
{
    public bool isJunction = false;
    public Transform[] paths;
    public int pathCount = 0;
    public GameObject junctionPanel;

    bool activeJunction = false;
    private void OnEnable()
    {
        ChangePath(0);
        activeJunction = false;
        // Every enabled junction subscribes to the same static event, and OnDisable removes the
        // subscription so a disabled junction stops reacting.
        TrainHandler.OnPathChosen += OnPathChosen;
    }

    void OnDisable()
    {
          TrainHandler.OnPathChosen -= OnPathChosen;
    }
    void OnPathChosen(int id)
    {
        ChangePath(id);
    }

    public void ChangePath(int index)
    {
        if(!activeJunction)
        {
            return;

        }
        for (int i = 0; i < paths.Length; i++)
        {
            paths[i].gameObject.SetActive(false);
        }

        // index must fall within paths; since all paths were hidden first, exactly one stays
        // active.
        paths[index].gameObject.SetActive(true);
        activeJunction = false;
        ReleaseTime();
        Debug.Log("Changed To Path " + index);
    }
    
    private void OnTriggerEnter(Collider other) {
      if(other.CompareTag("Player"))
        {
            Debug.Log("Train Entered");
            activeJunction = true;
            StopTime();
        }
    }

     private void OnTriggerExit(Collider other) {
      if(other.CompareTag("Player"))
        {
            Debug.Log("Train Left");
           ReleaseTime();
        }
    }
    void ReleaseTime()
    {
        junctionPanel.SetActive(false);
        Time.timeScale = 1;
    }
    void  StopTime()
    {
        junctionPanel.SetActive(true);
        Time.timeScale = 0;

    }

    
}
