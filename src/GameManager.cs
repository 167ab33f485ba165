using UnityEngine;
using GooglePlayGames;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// "Loose" means the level is lost.
    /// </summary>
    public string GameStatus;
    public bool gameover;
    public string leaderBoardID;

    static GameManager _instance;
    public static GameManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType<GameManager>();
            }

            if(_instance == null)
            {
                Debug.LogError("No Game Manager Instance In The Scene");
            }

            return _instance;
        }
    }

    void Awake()
    {
        // Social.Active becomes the Play Games platform, which the main menu's leaderboard casts to.
        PlayGamesPlatform.Activate();
    }
}
