/*
 * When a spawner wakes, it has an even chance of placing one randomly chosen bonus prefab at its
 * position as its own child.
 */
using UnityEngine;

public class BonusSpawner : MonoBehaviour
{

    public GameObject[] bonusPrefabs;
    void Awake()
    {
        float bonusChance = Random.Range(0, 1f);
        if (bonusChance < 0.5f)
        {
            return;
        }
        // Integer Random.Range excludes the maximum, so indexes 0 to Length - 1 can be picked.
        int selectedBonus = Random.Range(0, bonusPrefabs.Length);
        Instantiate(bonusPrefabs[selectedBonus], transform.position, Quaternion.identity, transform);
    }
}
