/*
 * Gives the object a random starting rotation on Start, then moves it along its local axis at
 * speed units per second.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
    public float speed = 30f;
    public Vector3 rotation = Vector3.forward;
    public Vector3 axis = Vector3.forward;
    public bool gravity;

    Vector3 dir;

    void Start()
    {
        dir = new Vector3(Random.Range(0f,360f), Random.Range(0f,360f), Random.Range(0f,360f));
        // Scale multiplies component by component, so only angles whose rotation component is
        // nonzero survive; with the default forward vector, (a,b,c) becomes (0,0,c).
        dir.Scale(rotation);
        transform.localEulerAngles = dir;
    }

    void Update()
    {
        transform.Translate(axis * speed * Time.deltaTime, Space.Self);
    }

}
