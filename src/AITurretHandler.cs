/*
 * Runs an enemy turret. A trigger sphere notices the object tagged Player, and while the player is
 * inside it the turret is pointed at them each frame before Turret.Tick acts on those values. When
 * the turret is killed through IKillable, its gun is thrown off with physics, OnEnemyKilled is
 * raised, the blast sound plays and the object is destroyed two seconds later; isDead then stops
 * all per-frame work.
 */
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
public class AITurretHandler : MonoBehaviour,IKillable
{
    public delegate void EnemyKilled();
    /// <summary>
    /// Static, so every listener hears each turret's death, raised once from Die.
    /// </summary>
    public static event EnemyKilled OnEnemyKilled;

    public Turret turret;
    public bool targetInsight = false;
    public SphereCollider triggerCol;
    public ParticleSystem deathEffect;
    public GameObject rootObject;

    bool isDead = false;
    Transform target;
    BoxCollider baseCollider;


    // Start is called before the first frame update
    void Start()
    {
        turret = GetComponentInChildren<Turret>();
        turret.Init();
        turret.isAI = true;
        baseCollider = GetComponentInChildren<BoxCollider>();
	
        triggerCol = GetComponent<SphereCollider>();
        if(triggerCol == null)
        {
            triggerCol = gameObject.AddComponent<SphereCollider>();
        }
        triggerCol.isTrigger = true;
        // A radius of 20, in the collider's local units, sets how far away the player is detected.
        triggerCol.radius = 20;

    }

    // Update is called once per frame
    void Update()
    {
        if(isDead)
        {
            return;
        }
        ChangeInput();
        turret.Tick();
       
    }

    void ChangeInput()
    {
        // With no player in range nothing is written, so the turret keeps the look values it last
        // had.
        if(!targetInsight || target == null)
        {
            return ;
        }

        Vector3 targetDir = target.position - transform.position;
        turret.tv.lookRoation = targetDir.normalized;
        turret.tv.tiltRotation = turret.gunBase.transform.forward;
        // Fire follows aiming, so the turret fires the whole time the player is inside the
        // trigger.
        turret.tv.fireInput = turret.tv.aiming;
    }
    public void Die()
    {
        turret.tv.aiming = false;
        deathEffect.Play();
        // Unparenting lets the gun move under its own Rigidbody instead of following the turret.
        turret.gun.parent = null;
        baseCollider.enabled = false;
        Rigidbody rigidGun = turret.gun.gameObject.AddComponent<Rigidbody>();
        rigidGun.AddForce(Vector3.up*50 + transform.right*10);
        rigidGun.gameObject.AddComponent<BoxCollider>();
        rigidGun.angularVelocity = Vector3.right * 5;
        rigidGun.transform.GetChild(0).gameObject.SetActive(false);

        // Set before the event and destruction so Update stops ticking the turret from here on.
        isDead = true;
        if(OnEnemyKilled != null)
        {
            OnEnemyKilled();
        }
        SoundManager.Instance.PlayEffect(SoundManager.Instance.Blast);
        if(rootObject != null)
        {
            Rigidbody rigidRoot = rootObject.AddComponent<Rigidbody>();
            rigidRoot.angularVelocity = transform.forward * 60;
            rootObject.GetComponentInChildren<MeshRenderer>().gameObject.AddComponent<BoxCollider>();
            Destroy(rootObject,2);
        }
        else
        {
             Destroy(gameObject,2);

        }
    }

    private void OnTriggerEnter(Collider other) {
        if(other.CompareTag("Player"))
        {
            targetInsight = true;
            turret.tv.aiming = true;
            target = other.transform;
        }
    }
    private void OnTriggerExit(Collider other) {
        if(other.CompareTag("Player"))
        {
            targetInsight = false;
            turret.tv.aiming = false;
            target = null;
        }
    }
}
