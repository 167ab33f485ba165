/*
 * Drives the player's train. Each active frame it reads mouse and button input and copies it, with
 * the camera's directions, into the turret's tv values. It then switches camera state and UI for
 * the aim toggle, ticks the turret, applies the engine slider as forward force and refreshes the
 * health and cooldown sliders. ChoosePath forwards a path choice to the junctions, and Die stops
 * all per-frame work by clearing active.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class TrainHandler : MonoBehaviour,IKillable
{
    public delegate void PathChosen(int pathId);
    public static event PathChosen OnPathChosen;

    public GameObject trainUI,turretUI;
   
    ConstantForce constForce;
    public Turret turret;

    Health health; 
    float x;
    float y;
    bool fireInput;
    bool aimInput;

    Rigidbody rigid;

    CameraManager cam;

    bool active;

    // Start is called before the first frame update
    void Start()
    {
        active = true;
        cam = FindObjectOfType<CameraManager>();
        rigid = GetComponent<Rigidbody>();
        constForce = GetComponent<ConstantForce>();
        turret = GetComponentInChildren<Turret>();
        health = GetComponent<Health>();
        // The slider's maximum matches starting health so the value written each frame fills it in
        // proportion.
        LevelManager.Instance.Game_Elements.healthSlider.maxValue = health.StartingHealth;
        turret.Init();
    }

    // Update is called once per frame
    void Update()
    {
        if(!active)
        {
            return;
        }
        // Input is read, copied into tv and used for aiming before Tick, so the turret acts on
        // this frame's values.
        HandleInput();
        ChangeInput();
        HandleAiming();
        turret.Tick();

        Vector3 force = new Vector3(0f,0f,LevelManager.Instance.Game_Elements.engimeSlider.value);
        // relativeForce is in local space, so the slider value pushes along the train's own
        // forward Z axis.
        constForce.relativeForce = force;

            LevelManager.Instance.Game_Elements.healthSlider.value = health.CurrentHealth;
            LevelManager.Instance.Game_Elements.gunCooldownSlider.value = turret.coolDown;

    }

    void HandleInput()
    {
        x = CrossPlatformInputManager.GetAxis("Mouse X");
        y = CrossPlatformInputManager.GetAxis("Mouse Y");
        fireInput = CrossPlatformInputManager.GetButton("Fire1");
        // GetButtonDown is true only on the press frame, so Fire2 toggles aiming instead of
        // needing to be held.
        if(CrossPlatformInputManager.GetButtonDown("Fire2"))
        {
            aimInput = !aimInput ;
        }

    }
    void ChangeInput()
    {

        
        turret.tv.x = x;
        turret.tv.y = y;
        turret.tv.aiming = aimInput;
        turret.tv.fireInput = fireInput;
        turret.tv.lookRoation = cam.transform.forward;
        turret.tv.tiltRotation = cam.cameraTrans.forward;
    }
    void HandleAiming()
    {
            if(aimInput)
            {
                CameraManager.singelton.ChangeState("Turret",false,false);
                trainUI.SetActive(false);
                turretUI.SetActive(true);
            }
            else
            {
                CameraManager.singelton.ChangeState("Normal",false,true);    
                trainUI.SetActive(true);
                turretUI.SetActive(false);


            }
            
    }

    public void ChoosePath(int id)
    {
        if(OnPathChosen != null)
        {
            OnPathChosen(id);
        }
    }

    public void Die()
    {
        aimInput = false;
        turret.laserLine.enabled = false;
        constForce.enabled = false;
        active = false;
        // With engine force off and drag at 0.2, the train keeps coasting and slows gradually.
        rigid.drag = 0.2f;
        LevelManager.Instance.Game_Elements.LevelFailed_Text = "Mission Failed";
        // Status is set before OnLevelCheck so the check sees the loss.
        GameManager.Instance.GameStatus = "Loose";
        LevelManager.Instance.OnLevelCheck();
    }
}
