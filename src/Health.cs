/*
 * Tracks hit points. Start copies startingHealth into currentHealth, and every TakeDamage overload
 * subtracts the amount and ignores its other arguments. At zero or below, the object is marked
 * dead and Die is called on the IKillable found on it or its children.
 */
using UnityEngine;

public class Health : MonoBehaviour, IDamageable
{
    public bool isDead = false;
    [SerializeField]
    float startingHealth;
    float currentHealth;


    public float StartingHealth {get { return startingHealth;}set{ startingHealth = value;}}
    public float CurrentHealth {get { return currentHealth;} set {currentHealth = value;}}
    public void Start()
    {
        currentHealth = startingHealth;
    }
    public void TakeDamage(float damageAmount)
    {
        if(isDead)
        {
            return;
        }

        // Example: from 100, four hits of 30 leave 70, 40, 10 and then -20, and only the fourth
        // hit calls Die.
        currentHealth -= damageAmount;

        if(currentHealth <= 0)
        {
            Die();
        }
    }
    public  void TakeDamage(float damageAmount,Vector3 dmgPos)
    {
        if(isDead)
        {
            return;
        }
        currentHealth -= damageAmount;

        if(currentHealth <= 0)
        {
            Die();
        }
    }
    public  void TakeDamage(float damageAmount,Vector3 dmgPos,bool cirHit)
    {
        if(isDead)
        {
            return;
        }
        currentHealth -= damageAmount;

        if(currentHealth <= 0)
        {
            Die();
        }
    }

    public void TakeDamage(float damageAmount,Vector3 dmgPos,bool cirHit,bool headShot)
    {
        if(isDead)
        {
            return;
        }
        currentHealth -= damageAmount;

        if(currentHealth <= 0)
        {
            Die();
        }
    }
    void Die()
    {
        // isDead is set first so any further damage returns early and Die is never reached twice.
        isDead = true;
        IKillable killable = GetComponentInChildren<IKillable>();
        killable.Die();
    }
}
