/*
 * Tutorial step that completes once enough kills have been counted. Kills arrive through
 * AITurretHandler's static OnEnemyKilled event while this component is enabled, and the manager
 * polls CheckIfHappening.
 */
using UnityEngine;


public class DestroyEnemyShip : Tutorial
{
    public int EnemyToDestroy;
    private int currentEnemies;

    void OnEnable()
    {
        AITurretHandler.OnEnemyKilled += OnEnemyKilled;
    }

    void OnDisable()
    {
        AITurretHandler.OnEnemyKilled -= OnEnemyKilled;
    }

    public override void CheckIfHappening()
    {
        if(currentEnemies >= EnemyToDestroy)
        {
            TutorialManager.Instance.CompleteTutorial();
        }
    }

    void OnEnemyKilled()
    {
        currentEnemies++;
    }
}
