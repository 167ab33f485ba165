/*
 * Serializable settings for one named camera mode: an angle range, plus a pivot position, a camera
 * Z and a field of view, each paired with a flag for keeping the default instead.
 */
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class CameraState  //Class To Define The Camera Different States
{
    [Header("Name Of State")]
    public string id;

    [Header("Limits")]
    public float minAngle;
    public float maxAngle;

    [Header("PivotPosition")]
    public bool useDefualtPosition;
    public Vector3 pivotPosition;

    [Header("CameraPosition")]
    public bool useDefualtCameraZ;
    public float cameraZ;

    [Header("CameraFov")]
    public bool useDefualtFov;
    public float cameraFov;

    public UpdateType updateType;


}
