// Stand-in for the Facebook share service: the share is logged, then reported done to AdsManager.
using UnityEngine;

public class FacebookHandler
{
    static FacebookHandler instance;

    public static FacebookHandler Instance
    {
        get
        {
            if (instance == null) instance = new FacebookHandler();
            return instance;
        }
    }

    public void Share()
    {
        Debug.Log("Facebook: shared");
        AdsManager.Instance.ShareCallback();
    }
}
