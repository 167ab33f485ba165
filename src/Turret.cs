/*
 * Drives a turret each frame from a TrainVariables input record. It eases the base and gun toward
 * the requested look directions, draws a laser sight, and fires raycast shots at a fixed rate.
 * Init must run before Tick, because Tick uses the laser line and muzzle effect that Init fetches.
 * Each shot adds heat to coolDown; once the heat reaches coolDownTime, firing locks out until the
 * heat decays back to about zero.
 */
using UnityEngine;

public class Turret : MonoBehaviour
{
    public Transform gun;
    public Transform gunBase;
    public Transform firePoint;

    public float gunPower;

    public float turnSpeed = 5f;
    public float turnSmooth = .5f;
    /// <summary>
    /// This is the heat level that locks out firing. Each shot adds 0.08, so with the default of 1,
    /// about 13 rapid shots trigger the lockout.
    /// </summary>
    public float coolDownTime = 1;
    public float minTilt = 10;
    public float maxTilt = 10;
    /// <summary>
    /// Minimum number of seconds between shots, compared against shootTimer.
    /// </summary>
    public float fireRate = .1f;

    public bool isActive;

    [HideInInspector]
    public bool isAI;

    [HideInInspector]
    public TrainVariables tv = new TrainVariables();

    private float smoothX;
    private float smoothY;
    private float smoothVelocity;
    private float lookAngle;
    private float tiltAngle;
    private float delta;

    [HideInInspector]
    public LineRenderer laserLine;
    /// <summary>
    /// Set when heat reaches coolDownTime; it blocks firing until HandleLaserAim sees coolDown at
    /// or below 0.01.
    /// </summary>
    private bool totaled;
    [HideInInspector]
    public float coolDown;

    private ParticleSystem muzzleEffect;
    private float shootTimer;

    private LayerMask shootingLayer;

    public void Init()
    {
        laserLine = firePoint.GetComponent<LineRenderer>();
        muzzleEffect = GetComponentInChildren<ParticleSystem>();
        // Mask value 1 selects only layer 0, so the shot ray ignores colliders on every other
        // layer.
        shootingLayer = 1;
    }

    public void Tick()
    {
        isActive = tv.aiming;
        laserLine.enabled = isActive;
        
        // While not aiming, the laser is hidden, and rotation, heat decay, the shot timer and
        // firing all pause.
        if (isActive == false)
            return;

        delta = Time.deltaTime;
        shootTimer += Time.deltaTime;

        HandleRotation();
        HandleLaserAim();
        HandleSHooting();
    }

    void HandleSHooting()
    {
        if(tv.fireInput && shootTimer >= fireRate && !totaled)
        {
            Shoot();
        }
    }

    void Shoot()
    {
        if (!isAI)
        {
            Shaker.Instance.StartShake();
        }

        SoundManager.Instance.PlayEffect(SoundManager.Instance.fireSound);
        HandleMuzzleEffect();

        // Jitters the ray origin within a sphere of radius 0.2 to spread the shots.
        Vector3 pos = firePoint.position + Random.insideUnitSphere * .2f;
        Ray r = new Ray(pos, firePoint.forward);
        RaycastHit hit;
        bool cast = Physics.Raycast(r, out hit, 100, shootingLayer);

        if(cast)
        {
            // Index 0 is the impact effect used when the hit collider's material matches no entry
            // in the list.
            int matId = 0;
            PhysicMaterial ph = hit.collider.sharedMaterial;

            for(int i = 0; i< EffectsManager.Instance.materials.phMatreials.Length; i++)
            {
                if (ph == EffectsManager.Instance.materials.phMatreials[i])
                {
                    matId = i;
                    break;
                }
            }

        EffectsManager.Instance.PlayEffect(ref EffectsManager.Instance.bulletImpactEffects[matId], hit.point);
            IDamageable damageable = hit.collider.GetComponentInParent<IDamageable>();

            if (damageable != null)
            {
                damageable.TakeDamage(gunPower);
            }
        }

        // Heat added per shot; HandleLaserAim drains it at 0.3 per second.
        coolDown += .08f;
        if (coolDown >= coolDownTime)
            totaled = true;

        shootTimer = 0;
    }

    void HandleMuzzleEffect()
    {
        // Stopping first restarts the flash on every shot, instead of leaving an already playing
        // effect to continue.
        if (muzzleEffect.isPlaying)
            muzzleEffect.Stop();
        muzzleEffect.Play();
    }

    void HandleLaserAim()
    {
        // For example, draining from 1.0 down to 0.01 at 0.3 per second takes about 3.3 seconds,
        // which is how long a locked-out turret stays silent.
        if (coolDown > 0.01f){
            coolDown -= delta * .3f;
        }

        // The lockout clears only once heat has drained to 0.01 or less.
        if (totaled)
            totaled = coolDown > .01f;

        laserLine.SetPosition(0, firePoint.position);
        // The laser is always drawn 30 units ahead, regardless of what the 100-unit shot ray hits.
        laserLine.SetPosition(1, firePoint.transform.position + firePoint.forward * 30);
    }

    void HandleRotation()
    {
        if (turnSmooth > .05f)
        {
            smoothX = Mathf.SmoothDamp(smoothX, tv.x, ref smoothVelocity, delta);
            smoothY = Mathf.SmoothDamp(smoothY, tv.y, ref smoothVelocity, delta);
        }
        else
        {
            smoothX = tv.x;
            smoothY = tv.y;
        }

        Quaternion baseRot = Quaternion.LookRotation(tv.lookRoation);
        // Slerp by turnSpeed * delta covers a fixed fraction of the remaining angle each frame,
        // for example 5 * 0.02 = 0.1 at 50 fps, so turning slows as it nears the target.
        gunBase.transform.rotation = Quaternion.Slerp(gunBase.transform.rotation, baseRot, 
                                        turnSpeed * delta);

        Quaternion gunRot = Quaternion.LookRotation(tv.tiltRotation);
        gun.transform.rotation = Quaternion.Slerp(gun.transform.rotation, gunRot,
                                        turnSpeed * delta);
    }
}

/// <summary>
/// Plain record of aim, fire and look-direction inputs that a Turret reads each Tick.
/// </summary>
public class TrainVariables
{
    public float x;
    public float y;

    public bool fireInput;
    public bool aiming;

    public Vector3 lookRoation;
    public Vector3 tiltRotation;
}
