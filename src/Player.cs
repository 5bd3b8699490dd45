/*
 * Tracks whether the player is in the tunnel and runs one bonus at a time: touching an IBonus
 * applies it and schedules RemoveBonus after bonusDuration seconds.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public bool inTunnel;
    public float bonusDuration = 5f;

    private IBonus currentBonus;

    public void EnterTunnel()
    {
        inTunnel = true;
    }

    public void ExitTunnel()
    {
        inTunnel = false;
    }

    void OnTriggerEnter(Collider other)
    {
        IBonus bonus = other.gameObject.GetComponent<IBonus>();
        if (bonus == null)
        {
            return;
        }
        // Only one bonus runs at a time.
        if (currentBonus != null)
        {
            // The pending removal is cancelled first; otherwise it would later end the new bonus
            // early.
            CancelInvoke("RemoveBonus");
            RemoveBonus();
        }
        currentBonus = bonus;
        bonus.ApplyBonus(transform);
        Invoke("RemoveBonus", bonusDuration);
    }

    void RemoveBonus()
    {
        currentBonus.RemoveBonus();
        currentBonus = null;
    }
}
