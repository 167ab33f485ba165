/*
 * Scene-wide access point for particle effects, registered as Instance in Start, so Instance is
 * null until then.
 */
using UnityEngine;

public class EffectsManager : MonoBehaviour
{

    public GlobalPhysicsMaterials materials;

    public ParticleSystem[] bulletImpactEffects;

    static EffectsManager _instance;
    public static EffectsManager Instance{
        get {return _instance;}
    }

     void Start()
    {
        _instance = this;
    }

    #region Partciles
    /// <summary>
    /// The ref parameter lets a copy be written back: if the given system is not active in the
    /// hierarchy, an instance is created and the caller's variable then points at it for later
    /// calls. Stopping first makes a running effect restart at the new point.
    /// </summary>
    public  void PlayEffect(ref ParticleSystem effect,Vector3 playPoint){
             
        if(!effect.gameObject.activeInHierarchy)
        {
            effect = CreateEffect(effect);
        }
        effect.transform.position = playPoint;

        if(effect.isPlaying)
        {
            effect.Stop();
        }
        effect.Play();
    }

    public void StopEffect(ref ParticleSystem effec)
    {
         if(effec.isPlaying)
        {
            effec.Stop();
        }

    }
  
    ParticleSystem CreateEffect(ParticleSystem effect)
    {
        ParticleSystem particle = Instantiate(effect);

        return particle;

    }
    #endregion
}
