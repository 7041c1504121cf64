using UnityEngine;
using UnityEngine.UI;
using Actor;
using Equipments;


/// <summary>
/// The enemy list of the choose-equipment panel. The picked enemy is static, so the Battle scene
/// still reads it once the room is unloaded.
/// </summary>
public class EnemySelectionManager : MonoBehaviour
{
    // the prefab of item in the enemy list
    [SerializeField]
    private BackpackItemChoosable itemPrefab;

    // the content panel containg enemies
    [SerializeField]
    private RectTransform contentPanel;

    // the text showing the picked enemy
    [SerializeField]
    private Text selectedEnemyText;

    // the enemy table: each enemy's name and attributes at the beginning of a battle (max HP, ATK,
    // DEF, DDG, hit rate, critical chance, crit multiplier), with no equipment
    private static readonly string[] enemyNames = { "Slime", "Goblin", "Minotaur" };
    private static readonly ActorInitAttributes[] enemies =
    {
        new ActorInitAttributes(300, 40, 0, 0.05f, 0.8f, 0.05f, 1.5f, new Equipment[0], null),
        new ActorInitAttributes(800, 90, 10, 0.1f, 0.85f, 0.15f, 1.5f, new Equipment[0], null),
        new ActorInitAttributes(3000, 220, 60, 0.05f, 0.9f, 0.2f, 2f, new Equipment[0], null),
    };

    // the enemy the next battle fights; the first until another is picked
    private static int selected = 0;

    public static ActorInitAttributes SelectedEnemy { get { return enemies[selected]; } }

    /// <summary>
    /// Called from EquipmentChooseManager.Awake, so it uses no state set in this object's Awake.
    /// </summary>
    public void InitializeList()
    {
        for (int i = 0; i < enemies.Length; i++)
        {
            BackpackItemChoosable itemObj = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity);
            itemObj.SetInfo(i, enemyNames[i], Describe(enemies[i]));
            itemObj.transform.SetParent(contentPanel, false);

            itemObj.OnClicked += SelectEnemy;
        }
        ShowSelected();
    }

    public void SelectEnemy(BackpackItemChoosable item)
    {
        selected = item.Id;
        ShowSelected();
    }

    private void ShowSelected()
    {
        selectedEnemyText.text = "Enemy: " + enemyNames[selected] + " (" + Describe(enemies[selected]) + ")";
    }

    private static string Describe(ActorInitAttributes enemy)
    {
        return $"HP {enemy.maxHP}, ATK {enemy.atk}, DEF {enemy.def}, DDG {enemy.ddg}, Hit Rate {enemy.hitRate}, Critical Chance {enemy.criticalChance}, Crit Mult {enemy.critRate}";
    }
}
