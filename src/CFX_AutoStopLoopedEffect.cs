/*
 * Stops the attached particle system and its children once effectDuration seconds have passed
 * since the object was last enabled, and disables any CFX_Demo_Translate on it.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;
    float d = 0;

    void OnEnable()
    {
        d = effectDuration;
    }

    void Update()
    {
        // A countdown at or below zero means the stop has already run, so it happens once per
        // enable.
        if (d > 0)
        {
            d -= Time.deltaTime;
            if (d <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);
                CFX_Demo_Translate tComp = gameObject.GetComponent<CFX_Demo_Translate>();
                if (tComp != null)
                    tComp.enabled = false;
            }
        }
    }
}
