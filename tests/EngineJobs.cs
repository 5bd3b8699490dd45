/*
 * Checks the scene scripts on the stubbed engine: each test builds its objects, advances time with
 * PlayerLoop.RunFrame or Run, and asserts on positions, names, page indexes and whether a
 * destroyed object compares equal to null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineJobs : SceneTest
{
    [Fact]
    public void DestroyOverTimeRemovesItsObjectAfterLifeTime()
    {
        DestroyOverTime timed = Add<DestroyOverTime>();
        // 0.98 s is 49 frames and 0.04 s more makes 51, so the object must be gone at about 1 s
        // and not before.
        Run(0.98f);
        Assert.False(timed.gameObject == null);
        Run(0.04f);
        Assert.True(timed.gameObject == null);
    }

    [Fact]
    public void CallDobberKeepsOnlyTheFirst()
    {
        CallDobber first = Add<CallDobber>();
        CallDobber second = Add<CallDobber>();
        // One frame is enough: the second CallDobber's object is destroyed at its end while the
        // first one's stays.
        PlayerLoop.RunFrame();
        Assert.False(first.gameObject == null);
        Assert.True(second.gameObject == null);
    }

    [Fact]
    public void CameraFollowsHeightAndDepthWithItsStartingOffset()
    {
        Transform target = new GameObject("Player").transform;
        CameraFollow follow = Add<CameraFollow>("Camera");
        follow.transform.position = new Vector3(0, 5, -10);
        follow.target = target;
        // The first frame, with the target at the origin, fixes the offset (0, 5, -10). After the
        // move to (3, 2, 20) the camera should settle at y 7 and z 10, while x is not followed and
        // stays 0.
        PlayerLoop.RunFrame();
        target.position = new Vector3(3, 2, 20);
        Run(3);
        Assert.Equal(0, follow.transform.position.x);
        Assert.Equal(7, follow.transform.position.y, 2);
        Assert.Equal(10, follow.transform.position.z, 2);
    }

    [Fact]
    public void EachSpawnerHoldsAtMostOneClonedPrefab()
    {
        GameObject[] prefabs = { new GameObject("A"), new GameObject("B") };
        List<string> spawned = new List<string>();
        for (int i = 0; i < 100; i++)
        {
            GameObject spawner = new GameObject("Spawner");
            // The spawner stays inactive while it is set up, so Awake sees its position and
            // prefabs.
            spawner.SetActive(false);
            spawner.transform.position = new Vector3(0, 0, i);
            spawner.AddComponent<BonusSpawner>().bonusPrefabs = prefabs;
            spawner.SetActive(true);
            List<Transform> held = spawner.transform.Cast<Transform>().ToList();
            Assert.True(held.Count <= 1);
            held.ForEach(bonus => Assert.Equal(spawner.transform.position, bonus.position));
            spawned.Add(held.Count == 0 ? "none" : held[0].gameObject.name);
        }
        // Over 100 spawners, each prefab and an empty spawner should each turn up at least once.
        Assert.Equal(new[] { "A(Clone)", "B(Clone)", "none" }, spawned.Distinct().OrderBy(n => n));
    }

    [Fact]
    public void ScrollPanelsSnapsToTheNearestPageAndWrapsRight()
    {
        Skins();
        ScrollPanels panels = ScrollPanels.Instances;
        ScrollRect rect = panels.GetComponent<ScrollRect>();
        panels.OnBeginDrag(null);
        rect.horizontalNormalizedPosition = 0.6f;
        panels.OnEndDrag(null);
        // 0.6 is nearest page 2, whose position is 0.5; one frame moves part of the way there and
        // three seconds finish it.
        Assert.Equal(2, panels.pageIndex);
        PlayerLoop.RunFrame();
        Assert.InRange(rect.horizontalNormalizedPosition, 0.5f, 0.599f);
        Run(3);
        Assert.Equal(0.5f, rect.horizontalNormalizedPosition, 3);
        panels.RightScrollButton();
        panels.RightScrollButton();
        panels.RightScrollButton();
        // Pressing Right from page 2 goes to 3, then 4, then wraps to 0; Left at page 0 does not
        // wrap and stays at 0.
        Assert.Equal(0, panels.pageIndex);
        panels.LeftScrollButton();
        Assert.Equal(0, panels.pageIndex);
    }

    [Fact]
    public void SetSkinPutsThePagesSpriteOnThePlayer()
    {
        SelectSkins skins = Skins();
        ScrollPanels.Instances.pageIndex = 3;
        skins.SetSkin();
        // SetSkin takes the sprite at the current pageIndex, here 3, and puts its texture on the
        // player material.
        Assert.Same(skins.skin[3].texture, skins.playerMat.mainTexture);
    }
}
