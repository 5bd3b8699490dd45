/*
 * A bonus that eases the target's scale up to maxSize times one. On removal it eases the scale
 * back to one, then destroys this object.
 */
using UnityEngine;

public class SizeUpBonus : MonoBehaviour, IBonus
{
    public float maxSize = 1.2f;
    public float applySpeed = 0.05f;

    private Vector3 startSize;
    private Vector3 bonusSize;
    private Vector3 wantedSize;

    private Transform myTarget;
    private Collider myCollider;
    void Awake()
    {
        myCollider = GetComponent<Collider>();
        // The sizes are based on one, not on the target's current scale.
        startSize = Vector3.one;
    }

    void Update()
    {
        if (myTarget != null)
        {
            // This moves a fixed 0.05 fraction per frame. After 5 seconds at 60 frames per second
            // the remaining gap is 0.95^300, which is effectively zero, so the shrink finishes
            // before the delayed Destroy stops Update.
            myTarget.localScale = Vector3.Lerp(myTarget.localScale, wantedSize, applySpeed);
        }
    }

    public void ApplyBonus(Transform target)
    {
        myTarget = target;
        bonusSize = startSize * maxSize;
        myCollider.enabled = false;
        DeactivateChildren();
        wantedSize = bonusSize;
    }

    public void RemoveBonus()
    {
        wantedSize = startSize;
        Destroy(gameObject, 5f);
    }

    void DeactivateChildren()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
    }
}
