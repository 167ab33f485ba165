using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public enum UpdateType
{
    FixedUpdate,
    LateUpdate
}

public class CameraManager : MonoBehaviour
{
    public static CameraManager singelton;

    public Transform target;
    public Transform pivot;
    public Transform cameraTrans;
    public List<CameraState> cameraStates = new List<CameraState>();

    public float turnSpeed = 2f;
    public float moveSpeed = 5f;

    CameraState currentState;
    bool followTarget;
    float lookAngle;
    float tiltAngle;

    Camera cam;
    Vector3 defaultPivotPosition;
    float defaultCameraZ;
    float defaultFov;

    void Awake()
    {
        singelton = this;
        cam = cameraTrans.GetComponent<Camera>();
        // The rig's starting pose is what a state's useDefualt... flags return to.
        defaultPivotPosition = pivot.localPosition;
        defaultCameraZ = cameraTrans.localPosition.z;
        defaultFov = cam.fieldOfView;
        currentState = cameraStates[0];
    }

    /// <summary>
    /// Selects the state with this id; instant applies its pivot, distance and field of view at once.
    /// </summary>
    public void ChangeState(string id, bool instant, bool followTarget)
    {
        this.followTarget = followTarget;
        for(int i = 0; i < cameraStates.Count; i++)
        {
            if(cameraStates[i].id == id)
            {
                currentState = cameraStates[i];
            }
        }

        if(instant)
        {
            MoveToState(1);
        }
    }

    void FixedUpdate()
    {
        if(currentState.updateType == UpdateType.FixedUpdate)
        {
            Tick(Time.deltaTime);
        }
    }

    void LateUpdate()
    {
        if(currentState.updateType == UpdateType.LateUpdate)
        {
            Tick(Time.deltaTime);
        }
    }

    void Tick(float delta)
    {
        transform.position = target.position;

        lookAngle += CrossPlatformInputManager.GetAxis("Mouse X") * turnSpeed;
        tiltAngle -= CrossPlatformInputManager.GetAxis("Mouse Y") * turnSpeed;
        tiltAngle = Mathf.Clamp(tiltAngle, currentState.minAngle, currentState.maxAngle);

        if(followTarget)
        {
            // The yaw follows the target's heading.
            lookAngle = Mathf.Atan2(target.forward.x, target.forward.z) * Mathf.Rad2Deg;
        }

        transform.rotation = Quaternion.Euler(0, lookAngle, 0);
        pivot.localRotation = Quaternion.Euler(tiltAngle, 0, 0);
        MoveToState(moveSpeed * delta);
    }

    void MoveToState(float t)
    {
        Vector3 pivotPosition = currentState.useDefualtPosition ? defaultPivotPosition : currentState.pivotPosition;
        float cameraZ = currentState.useDefualtCameraZ ? defaultCameraZ : currentState.cameraZ;
        float fov = currentState.useDefualtFov ? defaultFov : currentState.cameraFov;

        pivot.localPosition = Vector3.Lerp(pivot.localPosition, pivotPosition, t);
        Vector3 camPosition = cameraTrans.localPosition;
        camPosition.z = Mathf.Lerp(camPosition.z, cameraZ, t);
        cameraTrans.localPosition = camPosition;
        cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, fov, t);
    }
}
