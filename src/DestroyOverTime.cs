/*
 * Destroys its GameObject lifeTime seconds after Awake; changing lifeTime after that has no
 * effect.
 */
using UnityEngine;

public class DestroyOverTime : MonoBehaviour
{
    public float lifeTime = 1f;
    void Awake()
    {
        Destroy(gameObject, lifeTime);
    }
}
