/*
 * Camera shake for this object's first child. StartShake, called on the Jump button or from other
 * code, starts a timer. While it runs, each frame moves the child smoothly toward a random point
 * within shakeAmount of its starting local position; once it ends, the child eases back to that
 * position.
 */
using UnityEngine;

public class Shaker : MonoBehaviour
{
    Transform camTransform;

    static Shaker _instance;
    /// <summary>
    /// The first access searches the scene, and the result is cached afterward.
    /// </summary>
    public static Shaker Instance
    {
        get
        {
            if(_instance == null)
            {
             _instance = FindObjectOfType<Shaker>();
            }
            return _instance;
        }
    }
  

    public float shakeDuration;
    public float shakeSpeed;
    public float shakeAmount;

    float time = 0;
    float amount = 0f;

    bool startShake = false ;

    Vector3 shakeVelocity; 
    Vector3 basePosition;
    // Start is called before the first frame update
    void Start()
    {
        camTransform = transform.GetChild(0);
        basePosition = camTransform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
          if (Input.GetButtonDown("Jump"))
        {
            StartShake();
        }

        //Shaking Sameple
        ShakeActual();
        
    }

    void ShakeActual()
    {

        if (startShake)
        {
            time -= Time.deltaTime;
            amount -= 0.02f;

            if (time <= 0)
            {
                startShake = false;
                time = 0;
                amount = shakeAmount;
            }

            Vector3 target = basePosition + Random.insideUnitSphere * shakeAmount;
            // Smooth time is shakeSpeed * deltaTime; with shakeSpeed 5 at 60 fps that is about
            // 0.083 s, and larger values give softer motion.
            camTransform.localPosition = Vector3.SmoothDamp(camTransform.localPosition, target, ref shakeVelocity, shakeSpeed * Time.deltaTime);
        }
        else
        {           
             camTransform.localPosition = Vector3.SmoothDamp(camTransform.localPosition, basePosition, ref shakeVelocity, shakeSpeed * Time.deltaTime);
        }


      
    }

    public void StartShake()
    {

        startShake = true;
        time = shakeDuration;
        amount = shakeAmount;
    }


}
