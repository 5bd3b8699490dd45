/*
 * Asks AdManagero to show the banner ad 0.3 seconds after Start; Banner ignores its null argument.
 */
using UnityEngine;

public class BannerCall : MonoBehaviour
{
    private float t1;
    private float t2;
    private void Start()
    {
   
        Invoke("callBanner",0.3f);
    }


    private void Update()
    {
    }

    public void callBanner() {
        AdManagero.instance.Banner(null);
    }


}
