/*
 * Trigger at the end of a track. When the Player enters a destination, it sets the success text,
 * lowers the objective count and asks LevelManager to check the level. Any other track kills the
 * player through IKillable, sets the status to lose and shows a wrong-track failure before the
 * same check.
 */
using UnityEngine;

public class Destination : MonoBehaviour
{
    public  bool isDestination = false;
    private void OnTriggerEnter(Collider other) {
        if(other.CompareTag("Player"))
        {
            if(isDestination)
            {
                LevelManager.Instance.Game_Elements.LevelComplete_Text = "Mission Accomplished";
                LevelManager.Instance.Objectives--;
                LevelManager.Instance.OnLevelCheck();

            }
            else
            {
                IKillable killable = other.GetComponentInParent<IKillable>();
                if(killable != null )
                {
                    killable.Die();
                }
                GameManager.Instance.GameStatus = "Loose";
                LevelManager.Instance.Game_Elements.LevelFailed_Text = "You Have Chosen The Wrong Track";
                LevelManager.Instance.OnLevelCheck();
            }
        }
    }
}
