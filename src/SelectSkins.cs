/*
 * Applies the sprite for the current ScrollPanels page as the player material's main texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectSkins : MonoBehaviour
{
    public static SelectSkins Instances;

    //各种建物体
    public Material playerMat;
    public Sprite[] skin;

    private void Awake()
    {
        Instances = this;
    }

    //选择皮肤
    public void SetSkin() {
        // skin needs an entry for each page index from 0 to 4.
        int skinIndex= ScrollPanels.Instances.pageIndex;
        playerMat.mainTexture = skin[skinIndex].texture;
    }

}
