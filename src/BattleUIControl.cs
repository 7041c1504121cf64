/*
 * Drives the battle screen for both sides: HP sliders and labels, a broadcast line that can be
 * read back, a multi-line stat and buff panel, and a fail screen. A boolean argument selects the
 * player side when true and the enemy side when false. setActorStatus refreshes the HP display and
 * the stat text together from one Actor.ActorStatus.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Buffs;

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
        // Both bars start full until the first setHPUI call sets them from real values.
        playerHPSlider.value = 1f;
        enemyHPSlider.value = 1f;
    }

    public void setHPUI(bool isChangePlayerHP, int maxHP, int nowHP)
    {
        if (isChangePlayerHP)
        {
            // Casting to float before dividing keeps the fraction. For example, nowHP 30 with
            // maxHP 120 gives 0.25, where integer division would give 0.
            playerHPSlider.value = (float)nowHP / maxHP;
            playerHPText.text = "PlayerHP:" + nowHP.ToString() + "/" + maxHP.ToString();
        }
        else
        {
            enemyHPSlider.value = (float)nowHP / maxHP;
            enemyHPText.text = "EnemyHP:" + nowHP.ToString() + "/" + maxHP.ToString();
        }
    }

    public void setBroadCastText(string text)
    {
        broadcast.text = text;
    }

    public string getBroadCastText()
    {
        return broadcast.text;
    }

    public void setActorStatus(bool isChangePlayer, Actor.ActorStatus actorStatus)
    {
        // HP is set through setHPUI, so the bar, the label and the stat text all come from the
        // same status.
        setHPUI(isChangePlayer, actorStatus.maxHP, actorStatus.nowHP);
        // The same flag that chose the HP side picks which stat panel is overwritten.
        Text statusText = isChangePlayer ? playerStatusText : enemyStatusText;
        // The display order differs from the BuffNames order, and the labels from its names.
        // buffs needs one entry for each BuffNames value.
        statusText.text = "ATK: " + actorStatus.atk + "\n" +
        "DEF: " + actorStatus.def + "\n" +
        "DDG: " + actorStatus.ddg + "\n" +
        "Hit Rate: " + actorStatus.hitRate + "\n" +
        "Critical Chance: " + actorStatus.criticalChance + "\n" +
        "Crit Mult: " + actorStatus.critRate + "\n" +
        "Bleeding: " + actorStatus.buffs[(int)BuffNames.Blooding].ttl.ToString() + "\n" +
        "Dizzy: " + actorStatus.buffs[(int)BuffNames.Dizzying].ttl.ToString() + "\n" +
        "Fragile: " + actorStatus.buffs[(int)BuffNames.Fragile].ttl.ToString() + "\n" +
        "Poisoned: " + actorStatus.buffs[(int)BuffNames.Poisoning].ttl.ToString() + "\n" +
        "Agile: " + actorStatus.buffs[(int)BuffNames.Swift].ttl.ToString() + "\n" +
        "Fatigued: " + actorStatus.buffs[(int)BuffNames.Tired].ttl.ToString() + "\n" +
        "Immortal: " + actorStatus.buffs[(int)BuffNames.Undying].ttl.ToString() + "\n" +
        "Wounded: " + actorStatus.buffs[(int)BuffNames.Injured].ttl.ToString();

    }

    public void setFailUI()
    {
        // Only activates the fail screen; nothing in this class hides it again.
        failUI.SetActive(true);
    }
}
