/*
 * Holds the star count, which Awake loads from PlayerPrefs "score", and hides the revive,
 * not-enough-stars and start panels; Awake also sets the static instance, so it is null until
 * then.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager>
{
    public static GameManager instance;

    public GameObject revivePanel;//复活面板
    public GameObject notCoinPanel;//星星不足面板
    public GameObject startPanel;//开始面板
    public int score;//星星数

    public int Score
    {
        get { return score; }
        set { score = value; }
    }

    void Awake()
    {
        instance = this;
        score = PlayerPrefs.GetInt("score", 0);
    }

    public void Revive()
    {
        revivePanel.SetActive(false);
    }

    public void NotCionClosePanel()
    {
        notCoinPanel.SetActive(false);
    }

    public void StartGame()
    {
        startPanel.SetActive(false);
    }
}
