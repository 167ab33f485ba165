/*
 * Holds the game's shared AudioSources and registers itself as Instance in Start. PlayEffect stops
 * a playing source before playing it, so repeated calls restart the clip.
 */
using UnityEngine;

public class SoundManager: MonoBehaviour
{

    public AudioSource fireSound,targetNutralized,TargetLocked,Blast,transformingSound;

    static SoundManager _instance;
    public static SoundManager Instance{
        get {return _instance;}
    }

     void Start()
    {
        _instance = this;
    }

    #region Partciles
    public  void PlayEffect( AudioSource effect){
                     

        if(effect.isPlaying)
        {
            effect.Stop();
        }
        effect.Play();
    }

    public void StopEffect(ref AudioSource effec)
    {
         if(effec.isPlaying)
        {
            effec.Stop();
        }

    }
 
    #endregion
}
