/*
 * Unlocks an item by rewarded video: CallUnlockAd stores itself in instances and asks for the ad,
 * and AdLockReward hides lockObject and shows a toast.
 */
using UnityEngine;

//看广告解锁的道具
public class AdLocks : MonoBehaviour
{
    public static AdLocks instances;

    public GameObject lockObject;

    //解锁道具的广告
    public void CallUnlockAd()
    {
        instances = this;
        AdManagero.instance.AdVideo = 3;
        AdManagero.instance.RewardAd("YOUR_UNLOCK_AD_ID");
    }

    public void AdLockReward()
    {
        lockObject.SetActive(false);
        GameTools.AndroidToastAdTips();
    }
}
