using UnityEngine;

public class Preferences
{
    static Preferences _instance;
    public static Preferences Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new Preferences();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 0 while the ads are on.
    /// </summary>
    public int RemoveAds
    {
        get { return PlayerPrefs.GetInt("RemoveAds"); }
    }
}
