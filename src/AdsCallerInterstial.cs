using UnityEngine;

public class AdsCallerInterstial : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {
    }


    /// <summary>
    /// Runs on every enable, so each reactivation requests another interstitial.
    /// </summary>
    void OnEnable(){
        AdsManager.ShowAdmobInterstitial ();
    }
}
