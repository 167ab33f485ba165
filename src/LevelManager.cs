using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public int Objectives;
    public GameElements Game_Elements;

    static LevelManager _instance;
    public static LevelManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType<LevelManager>();
            }

            if(_instance == null)
            {
                Debug.LogError("No Level Manager Instance In The Scene");
            }

            return _instance;
        }
    }

    /// <summary>
    /// A lost level shows the failed panel; otherwise the complete panel shows once no objective is left.
    /// </summary>
    public void OnLevelCheck()
    {
        if(GameManager.Instance.GameStatus == "Loose")
        {
            ShowPanel(Game_Elements.LevelFailed, Game_Elements.LevelFailed_Text);
        }
        else if(Objectives <= 0)
        {
            ShowPanel(Game_Elements.LevelComplete, Game_Elements.LevelComplete_Text);
        }
    }

    void ShowPanel(GameObject panel, string message)
    {
        panel.SetActive(true);
        panel.GetComponentInChildren<Text>().text = message;
    }
}

[Serializable]
public class GameElements
{
    public string LevelComplete_Text;
    public string LevelFailed_Text;
    public Slider healthSlider;
    public Slider engimeSlider;
    public Slider gunCooldownSlider;
    public GameObject LevelComplete;
    public GameObject LevelFailed;
}
