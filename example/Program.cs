// Plays the engine's part (there is no Unity here): builds the scene in code, as the engine would load it,
// runs the player loop, and plays a short session as a player and the device would.
using System;
using System.Linq;
using android.widget;
using com.changwansk.sdkwrapper;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The static fields are set once by BuildScene and then read by Main and Show, so BuildScene must
/// run before either of them.
/// </summary>
public static class Program
{
    static AdManagero ads;
    static GameManager game;
    static Text money;
    static SelectSkins skins;
    static ScrollRect pages;
    static CameraFollow follow;
    static Player player;
    /// <summary>
    /// These are the six lines Show printed last, kept by position; they all start null, so the
    /// first Show prints every line.
    /// </summary>
    static string[] shown = new string[6];
    /// <summary>
    /// This counts the entries of SDKWrapper.shown that Show has already listed, so each step lists
    /// only the ad calls made since the previous one.
    /// </summary>
    static int adsShown;

    public static void Main()
    {
        BuildScene();
        // Half a second is 25 frames of 0.02 s, so every behaviour has had its Start and calls
        // timed within that span have run, such as the banner the tests expect at 0.3 s.
        Frames(0.5f);
        Show("start");

        ScrollPanels panels = ScrollPanels.Instances;
        panels.OnBeginDrag(new PointerEventData());
        // The drag is faked by moving the scroll position between the begin and end events; the
        // tests expect 0.6 to snap to page 2.
        pages.horizontalNormalizedPosition = 0.6f;
        panels.OnEndDrag(new PointerEventData());
        // Two seconds, which is 100 frames, give the snapped pages time to ease into place before
        // Show reads the position.
        Frames(2);
        Show("skin pages dragged to 0.6");
        panels.LeftScrollButton();
        Frames(2);
        panels.RightScrollButton();
        panels.RightScrollButton();
        Frames(2);
        Show("Left, Right, Right");

        Watch("stars ad", ads.CallMoneyAd);
        Watch("revive ad", ads.CallMoneyAds);
        Watch("unlock ad", Object.FindObjectOfType<AdLocks>().CallUnlockAd);
        Watch("skin ad", ads.TestSkin);
        // A second stars ad is asked for, then the focus loss that a video causes, which the tests
        // expect to stop time (time scale 0).
        ads.CallMoneyAd();
        ads.gameObject.SendMessage("OnApplicationFocus", false);
        Show("stars ad again: the video takes the focus");
        // The device reports the video skipped instead of finished; the tests expect this to set
        // the time scale back to 1.
        ads.AndroidCallUnity("{\"function\":\"onRewardedAdSkippedVideo\"}");
        ads.gameObject.SendMessage("OnApplicationFocus", true);
        Show("video skipped, focus back");

        // The player runs through the level; the host's physics reports what it touches.
        Collider tunnel = Object.FindObjectsOfType<Collider>().First(c => c.tag == "Tunnel");
        // This is about 500 steps of 0.2 units, and a bonus held at a spawner's z (10, 20 up to
        // 90) lies within 0.1 of just one step, so it is touched once.
        for (float z = 0; z <= 100; z += 0.2f)
        {
            player.transform.position = new Vector3(0, 0, z);
            string happened = null;
            // Only enabled colliders whose object carries an IBonus count; the prefabs sit at z
            // -100 and never match.
            foreach (Collider bonus in Object.FindObjectsOfType<Collider>().Where(c => c.enabled && c.GetComponent<IBonus>() != null && Mathf.Abs(c.transform.position.z - z) < 0.1f))
            {
                player.gameObject.SendMessage("OnTriggerEnter", bonus);
                happened = "player picks up " + bonus.gameObject.name;
            }
            // The camera counts as inside within 10 units of the tunnel's z; comparing that with
            // the tunnel camera's state sends each enter or exit once, when it changes.
            bool inside = Mathf.Abs(follow.transform.position.z - tunnel.transform.position.z) < 10;
            if (inside != follow.tunnelCamera.activeSelf)
            {
                follow.gameObject.SendMessage(inside ? "OnTriggerEnter" : "OnTriggerExit", tunnel);
                happened = inside ? "camera enters the tunnel" : "camera leaves the tunnel";
            }
            // The frame runs after the trigger messages, so this step's Update already sees their
            // effects.
            PlayerLoop.RunFrame();
            if (happened != null)
            {
                Show(happened);
            }
        }
        // Eleven seconds, which is 550 frames at time scale 1, outlast the player's 5-second
        // bonusDuration, so the bonus picked up last is removed.
        Frames(11);
        Show("the last bonus ran out");
    }

    static void BuildScene()
    {
        GameObject manager = new GameObject("AdManager");
        ads = manager.AddComponent<AdManagero>();
        manager.AddComponent<BannerCall>();
        manager.AddComponent<CallDobber>();
        // The score is saved before GameManager is added, because AddComponent runs Awake at once
        // and Awake reads this value: game.score starts at 100.
        PlayerPrefs.SetInt("score", 100);
        game = new GameObject("GameManager").AddComponent<GameManager>();
        game.revivePanel = new GameObject("RevivePanel");
        game.notCoinPanel = new GameObject("NotCoinPanel");
        game.startPanel = new GameObject("StartPanel");
        money = new GameObject("Money").AddComponent<Text>();
        // moneyText is set only after AddComponent, so UpdateMoney is called by hand to fill it;
        // Instance finds the ShopManager by searching the scene.
        new GameObject("Shop").AddComponent<ShopManager>().moneyText = money;
        Singleton<ShopManager>.Instance.UpdateMoney();

        GameObject skinPages = new GameObject("SkinPages");
        pages = skinPages.AddComponent<ScrollRect>();
        skinPages.AddComponent<ScrollPanels>();
        skins = new GameObject("SelectSkins").AddComponent<SelectSkins>();
        skins.playerMat = new Material();
        // Five sprites have textures named skin0 to skin4, so Show can tell which one the player
        // material carries.
        skins.skin = Enumerable.Range(0, 5).Select(i => new Sprite { texture = new Texture2D { name = "skin" + i } }).ToArray();
        new GameObject("LockedItem").AddComponent<AdLocks>().lockObject = new GameObject("Lock");

        player = new GameObject("Player").AddComponent<Player>();
        follow = new GameObject("Camera").AddComponent<CameraFollow>();
        follow.transform.position = new Vector3(0, 3, -6);
        follow.target = player.transform;
        follow.normalCamera = new GameObject("NormalCamera");
        follow.tunnelCamera = new GameObject("TunnelCamera");
        // The tunnel camera starts off, and the run loop reads its active state as whether the
        // camera is in the tunnel.
        follow.tunnelCamera.SetActive(false);
        Collider tunnel = new GameObject("Tunnel").AddComponent<Collider>();
        tunnel.gameObject.tag = "Tunnel";
        tunnel.transform.position = new Vector3(0, 0, 50);

        // Prefabs, kept out of the player's way.
        GameObject sizeUp = Prefab("SizeUpBonus");
        sizeUp.AddComponent<SizeUpBonus>().maxSize = 1.5f;
        GameObject sparkles = Prefab("SparklesBonus");
        sparkles.AddComponent<InstantiationBonus>().bonusEffectPrefab = new GameObject("Sparkles");
        // Nine spawners stand at z 10, 20 up to 90.
        for (int z = 10; z < 100; z += 10)
        {
            GameObject spawner = new GameObject("BonusSpawner");
            // Each spawner stays inactive until its position and prefabs are set, because the stub
            // runs Awake as soon as the object is active.
            spawner.SetActive(false);
            spawner.transform.position = new Vector3(0, 0, z);
            spawner.AddComponent<BonusSpawner>().bonusPrefabs = new[] { sizeUp, sparkles };
            spawner.SetActive(true);
        }
        // Show reports whether this object still exists, so the step where it is destroyed shows
        // up.
        new GameObject("Smoke").AddComponent<DestroyOverTime>();
    }

    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        // The prefab sits far below and behind the track, so the pickup test in Main, which needs
        // a z within 0.1 of the player's, never picks it.
        prefab.transform.position = new Vector3(0, -100, -100);
        prefab.AddComponent<Collider>();
        // The parent setter keeps the child's world position (0, 0, 0), so its local position
        // becomes (0, 100, 100), and clones copy that local offset.
        new GameObject("Mesh").transform.parent = prefab.transform;
        return prefab;
    }

    // The button asks for a rewarded video; the device plays it and reports it finished.
    static void Watch(string step, Action button)
    {
        button();
        Show(step + " asked for");
        // This is the same report the device sends when a video ends, so the second Show prints
        // what paying out that reward changed.
        ads.AndroidCallUnity("{\"function\":\"onRewardedAdVideoComplete\"}");
        Show(step + " watched");
    }

    static void Frames(float seconds)
    {
        // The frame count is seconds / 0.02, rounded: 0.5 gives 25 and 2 gives 100; the count
        // ignores the time scale, so at scale 0 these frames pass no game time.
        for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
        {
            PlayerLoop.RunFrame();
        }
    }

    // Prints the step and each line of what a player sees that it changed.
    static void Show(string step)
    {
        // The lines keep the same order on every call, because line i is compared with the line i
        // printed last.
        string[] seen =
        {
            $"stars saved {PlayerPrefs.GetInt("score")}, shown {money.text}, in game {game.score}; time scale {Time.timeScale}",
            $"shown: revive panel {game.revivePanel.activeSelf}, stars panel {game.notCoinPanel.activeSelf}, start panel {game.startPanel.activeSelf}, lock {Object.FindObjectOfType<AdLocks>().lockObject.activeSelf}, smoke {Object.FindObjectOfType<DestroyOverTime>() != null}",
            $"skin page {ScrollPanels.Instances.pageIndex} at {pages.horizontalNormalizedPosition:F2}, texture {skins.playerMat.mainTexture?.name}",
            $"normal camera {follow.normalCamera.activeSelf}, tunnel camera {follow.tunnelCamera.activeSelf}, in tunnel {player.inTunnel}; scale {player.transform.localScale}, effects {player.transform.Cast<Transform>().Count()}",
            $"ads asked for: {string.Join(", ", SDKWrapper.shown.Skip(adsShown))}",
            $"toast: {Toast.shown}"
        };
        Console.WriteLine("== " + step);
        foreach (string line in seen.Where((line, i) => line != shown[i]))
        {
            Console.WriteLine("   " + line);
        }
        shown = seen;
        adsShown = SDKWrapper.shown.Count;
    }
}
