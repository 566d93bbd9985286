/*
 * One second after the object starts, asks AdsManager to show a banner, then an interstitial.
 */
using UnityEngine;
using System.Collections;

public class AdsCaller : MonoBehaviour
{
  void Start ()
  {
    StartCoroutine (DelayCaller ());
  }

  void Update ()
  {

  }
  IEnumerator DelayCaller(){
    yield return new WaitForSeconds (1F);
    AdsManager.ShowBanner ();

    AdsManager.ShowAdmobInterstitial ();
  }
}
