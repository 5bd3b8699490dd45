/*
 * A bonus that, once applied, attaches an effect prefab to the target and hides its own pickup.
 * RemoveBonus then destroys both.
 */
using UnityEngine;

public class InstantiationBonus : MonoBehaviour, IBonus
{
    public GameObject bonusEffectPrefab;

    private Collider myCollider;

    private GameObject bonusEffect;
    void Awake()
    {
        myCollider = GetComponent<Collider>();
    }

    public void ApplyBonus(Transform target)
    {
        // Parenting to target makes the effect follow it, and disabling the collider stops a
        // second pickup.
        bonusEffect = Instantiate(bonusEffectPrefab, target.position, Quaternion.identity, target);
        myCollider.enabled = false;
        DeactivateChildren();
    }

    public void RemoveBonus()
    {
        Destroy(bonusEffect);
        Destroy(gameObject);
    }
    void DeactivateChildren()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
    }
}
