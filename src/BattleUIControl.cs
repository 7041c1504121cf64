using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BattleUIControl : MonoBehaviour
{
    public Slider playerHPSlider;
    public Slider enemyHPSlider;
    public Text playerHPText;
    public Text enemyHPText;
    public Text broadcast;
    public Text playerStatusText;
    public Text enemyStatusText;
    public GameObject failUI;

    // Start is called before the first frame update
    void Start()
    {
        // Bars show full until the first setHPUI call.
        playerHPSlider.value = 1f;
        enemyHPSlider.value = 1f;
    }

    /// <summary>
    /// Float division, e.g. 30/120 gives 0.25. A maxHP of 0 gives NaN or infinity, not an
    /// exception.
    /// </summary>
    public void setHPUI(bool isChangePlayerHP, int maxHP, int nowHP)
    {
        if (isChangePlayerHP)
        {
            playerHPSlider.value = (float)nowHP / (float)maxHP;
            playerHPText.text = "PlayerHP:" + nowHP.ToString() + "/" + maxHP.ToString();
        }
        else
        {
            enemyHPSlider.value = (float)nowHP / (float)maxHP;
            enemyHPText.text = "EnemyHP:" + nowHP.ToString() + "/" + maxHP.ToString();
        }
    }

    public void setBroadCastText(string text)
    {
        broadcast.text = text;
    }

    public string getBoradCastText()
    {
        return broadcast.text;
    }

    public void setActorStatus(bool isChangePlayer, Actor.ActorStatus actorStatus)
    {
        setHPUI(isChangePlayer, actorStatus.maxHP, actorStatus.nowHP);
        Text statusText = isChangePlayer ? playerStatusText : enemyStatusText;
        // Buffs are read by fixed slot, and the display order differs from slot order: 0 bleeding,
        // 1 poisoned, 2 immortal, 3 fatigued, 4 dizzy, 5 agile, 6 fragile, 7 wounded. buffs needs
        // at least 8 entries.
        statusText.text = "ATK: " + actorStatus.atk + "\n" +
        "DEF: " + actorStatus.def + "\n" +
        "DDG: " + actorStatus.ddg + "\n" +
        "Hit Rate: " + actorStatus.hitRate + "\n" +
        "Critical Chance: " + actorStatus.criticalChance + "\n" +
        "Crit Mult: " + actorStatus.critRate + "\n" +
        "Bleeding: " + actorStatus.buffs[0].ttl.ToString() + "\n" +
        "Dizzy: " + actorStatus.buffs[4].ttl.ToString() + "\n" +
        "Fragile: " + actorStatus.buffs[6].ttl.ToString() + "\n" +
        "Poisoned: " + actorStatus.buffs[1].ttl.ToString() + "\n" +
        "Agile: " + actorStatus.buffs[5].ttl.ToString() + "\n" +
        "Fatigued: " + actorStatus.buffs[3].ttl.ToString() + "\n" +
        "Immortal: " + actorStatus.buffs[2].ttl.ToString() + "\n" +
        "Wounded: " + actorStatus.buffs[7].ttl.ToString();

    }

    public void setFailUI()
    {
        failUI.SetActive(true);
    }
}
