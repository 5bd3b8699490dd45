/*
 * Drives the player's tunnel and bonus reactions by sending it the trigger messages physics would
 * send, and steps time with Run, which runs one frame per 0.02 seconds. Bonuses come from Bonus
 * and reach the player through PickUp. The timing tests check just before and just after each
 * expected end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerJobs : SceneTest
{
    readonly Player player;

    public PlayerJobs()
    {
        player = Add<Player>("Player");
    }

    // A bonus as a level holds it: a trigger collider and a visible child; InstantiationBonus has an effect.
    static T Bonus<T>() where T : MonoBehaviour, IBonus, new()
    {
        GameObject bonus = new GameObject("Bonus");
        bonus.AddComponent<Collider>();
        new GameObject("Mesh").transform.parent = bonus.transform;
        T component = bonus.AddComponent<T>();
        (component as InstantiationBonus)?.bonusEffectPrefab = new GameObject("Effect");
        return component;
    }

    /// <summary>
    /// Hands the bonus's own collider to the player's trigger handler, so no physics step is
    /// needed.
    /// </summary>
    void PickUp(Component bonus) => player.gameObject.SendMessage("OnTriggerEnter", bonus.GetComponent<Collider>());

    [Fact]
    public void TunnelSwitchesCamerasAndMarksThePlayer()
    {
        CameraFollow follow = Add<CameraFollow>("Camera");
        follow.target = player.transform;
        follow.normalCamera = new GameObject("NormalCamera");
        follow.tunnelCamera = new GameObject("TunnelCamera");
        follow.tunnelCamera.SetActive(false);
        PlayerLoop.RunFrame();
        Collider tunnel = Add<Collider>();
        tunnel.gameObject.tag = "Tunnel";
        Collider wall = Add<Collider>();
        foreach (string message in new[] { "OnTriggerEnter", "OnTriggerExit" })
        {
            // Each pass sends the untagged wall first, and it must leave inTunnel unchanged: false
            // before entry and true before exit. Only the Tunnel tag flips the flag and the two
            // cameras.
            bool entering = message == "OnTriggerEnter";
            follow.gameObject.SendMessage(message, wall);
            Assert.Equal(!entering, player.inTunnel);
            follow.gameObject.SendMessage(message, tunnel);
            Assert.True(player.inTunnel == entering && follow.tunnelCamera.activeSelf == entering && follow.normalCamera.activeSelf != entering);
        }
    }

    [Fact]
    public void InstantiationBonusPutsItsEffectOnThePlayerForTheDuration()
    {
        InstantiationBonus bonus = Bonus<InstantiationBonus>();
        PickUp(bonus);
        Transform effect = player.transform.Cast<Transform>().Single();
        Assert.Equal("Effect(Clone)", effect.gameObject.name);
        Assert.False(bonus.GetComponent<Collider>().enabled);
        Assert.All(bonus.transform.Cast<Transform>(), child => Assert.False(child.gameObject.activeSelf));
        // This is 245 frames, then 10 more: the bonus must outlive 4.9 s but be gone, along with
        // its effect, by 5.1 s. Unity's == null is true once an object is destroyed.
        Run(4.9f);
        Assert.False(bonus == null);
        Run(0.2f);
        Assert.True(effect == null && bonus == null);
    }

    [Fact]
    public void SizeUpBonusGrowsThePlayerToMaxSizeAndBack()
    {
        SizeUpBonus bonus = Bonus<SizeUpBonus>();
        bonus.maxSize = 1.5f;
        PickUp(bonus);
        // Full size by 4.9 s, back to 1 by 9.8 s, and the bonus is destroyed by 10.1 s.
        Run(4.9f);
        Assert.Equal(1.5f, player.transform.localScale.y, 2);
        Run(4.9f);
        Assert.Equal(1f, player.transform.localScale.y, 2);
        Assert.False(bonus == null);
        Run(0.3f);
        Assert.True(bonus == null);
    }

    [Fact]
    public void ASecondBonusRemovesTheFirstAndRunsItsOwnDuration()
    {
        InstantiationBonus first = Bonus<InstantiationBonus>();
        PickUp(first);
        Run(1);
        // This is picked up 1 s into the first bonus, which must be gone one frame later. The size
        // bonus keeps its default maxSize.
        PickUp(Bonus<SizeUpBonus>());
        PlayerLoop.RunFrame();
        Assert.True(first == null);
        Run(4.5f);
        Assert.Equal(1.2f, player.transform.localScale.y, 2);
    }
}
