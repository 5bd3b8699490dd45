/*
 * Shows the saved star count (PlayerPrefs "score", default 0) in moneyText.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : Singleton<ShopManager>
{
    public Text moneyText;

    public void UpdateMoney()
    {
        moneyText.text = PlayerPrefs.GetInt("score", 0).ToString();
    }
}
