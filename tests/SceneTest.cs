using System.Linq;
using android.widget;
using com.changwansk.sdkwrapper;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene, running, on Android, with a video loaded and no ad or toast shown yet.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.Android;
        foreach (GameObject gameObject in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        PlayerLoop.RunFrame();
        Toast.shown = null;
        SDKWrapper.shown.Clear();
        SDKWrapper.videoReady = true;
    }

    protected static T Add<T>(string name = "GameObject") where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < System.Math.Round(seconds / 0.02f); frame++)
        {
            PlayerLoop.RunFrame();
        }
    }

    // The skin pages, with five blank sprites.
    protected static SelectSkins Skins()
    {
        GameObject pages = new GameObject("Pages");
        pages.AddComponent<UnityEngine.UI.ScrollRect>();
        pages.AddComponent<ScrollPanels>();
        SelectSkins skins = Add<SelectSkins>("Skins");
        skins.playerMat = new Material();
        skins.skin = Enumerable.Range(0, 5).Select(i => new Sprite { texture = new Texture2D() }).ToArray();
        return skins;
    }
}
