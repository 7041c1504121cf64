/*
 * Tests the battle flow through Play's text commands, and the turn rules by calling them directly.
 * OpenChoosePanel brings every panel test to the equipment choice with three owned copies of
 * EquipmentList[18]. The panel tests then act with Play.Do and read the results from Play.Screen
 * and the Scenes handles. The rule tests build actors straight from BattleManager.BeginBattle and
 * call BattleManager.Turn, checking HP, DDG and buff counters after each turn.
 */
using Actor;
using Equipments;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Buffs;

public class BattleTests
{
    // a room, and the choose-equipment panel open with three copies of Boots owned
    static void OpenChoosePanel()
    {
        Play.Begin();
        Play.Do("start");
        // The owned count is set before "choose", so the panel is built with three entries, which
        // the click tests count.
        PlayerData.Instance.EquipmentList[18].ownCounts = 3;
        Play.Do("choose");
    }

    [Fact]
    public void ClickingAnEntryMovesItBetweenThePanelsAndCountsTheChosen()
    {
        OpenChoosePanel();
        // Judging by the child counts, left is the choose list and right the chosen list: one
        // click moves one entry across, and the next moves it back.
        Play.Do("click left 1");
        Assert.Equal(2, Scenes.ChooseList.childCount);
        Assert.Equal(1, Scenes.ChosenList.childCount);
        Assert.Contains("SelectedNumber: 1/10\n", Play.Screen());
        Play.Do("click right 1");
        Assert.Equal(3, Scenes.ChooseList.childCount);
        Assert.Equal(0, Scenes.ChosenList.childCount);
    }

    [Fact]
    public void MoreChosenThanTheLimitTurnsTheCountRedAndLocksTheBattleButton()
    {
        OpenChoosePanel();
        // Raising the owned count to 11 lets all eleven clicks on the first left entry succeed,
        // one past the limit of 10 that the count shows.
        PlayerData.Instance.EquipmentList[18].ownCounts = 11;
        for (int i = 0; i < 11; i++) Play.Do("click left 1");
        // Child 3 of the choose list's parent is the Text that shows the chosen count.
        var count = Scenes.ChooseList.parent.GetChild(3).gameObject.GetComponent<Text>();
        Assert.Equal("11/10", count.text);
        Assert.Equal(Color.red, count.color);
        Assert.False(Scenes.BattleButton.interactable);
        // Play.Do returns its message, and a refused battle begins with "Can't".
        Assert.StartsWith("Can't", Play.Do("battle"));

        // Moving one entry back leaves 10/10, which is within the limit, so the colour and the
        // button come back.
        Play.Do("click right 1");
        Assert.Equal(Color.white, count.color);
        Assert.True(Scenes.BattleButton.interactable);
    }

    [Fact]
    public void HighlightingAnEntryShowsItsDetails()
    {
        OpenChoosePanel();
        // All three left entries are Boots, so entry 2 shows the same title and description as the
        // others.
        Play.Do("highlight left 2");
        Assert.Contains("ChooseInfoTitle: Boots\n", Play.Screen());
        Assert.Contains("ChooseInfoDetails: " + PlayerData.Instance.EquipmentList[18].description + "\n", Play.Screen());
    }

    [Fact]
    public void TheEnemyListNamesTheTableAndThePickedEnemyIsTheOneTheBattleFights()
    {
        OpenChoosePanel();
        Assert.Equal(3, Scenes.EnemyList.childCount);
        // The screen numbers the enemies of the table from 1, in the same order that the "enemy"
        // command uses.
        Assert.Contains("1. Slime\n  2. Goblin\n  3. Minotaur\n", Play.Screen());
        Play.Do("enemy 2");
        Assert.Contains("SelectedEnemy: Enemy: Goblin", Play.Screen());
        Play.Do("battle");
        // These are Goblin's stats as the battle reads them: 800 HP and 90 ATK.
        Assert.Equal(800, Scenes.Battle.enemyStatus.maxHP);
        Assert.Equal(90, Scenes.Battle.enemyStatus.atk);
    }

    [Fact]
    public void ABattleAgainstAWeakEnemyIsWonAndReturnsToTheRoom()
    {
        OpenChoosePanel();
        Play.Do("enemy 1");
        Play.Do("battle");
        Assert.Equal("Battle", Engine.SceneName);
        // "wait" runs the battle until it ends; against Slime the player wins, and the scene
        // returns to one whose name starts with "Room", with BeatEnemy set.
        Play.Do("wait");
        Assert.StartsWith("Room", Engine.SceneName);
        Assert.True(RoomManager.Instance.BeatEnemy);
    }

    [Fact]
    public void ABattleAgainstAStrongEnemyEndsWithTheFailPanelAndItsButtonStartsAgain()
    {
        OpenChoosePanel();
        Play.Do("enemy 3");
        Play.Do("battle");
        // Against the Minotaur the player loses, so the scene stays on Battle with the fail panel
        // shown; restart goes back to room 1 and clears the owned Boots.
        Play.Do("wait");
        Assert.Equal("Battle", Engine.SceneName);
        Assert.True(Scenes.BattleUI.failUI.activeInHierarchy);
        Play.Do("restart");
        Assert.Equal(1, RoomManager.Instance.CurrentRoom);
        Assert.Equal(0, PlayerData.Instance.EquipmentList[18].ownCounts);
    }

    [Fact]
    public void AfterAnAttackTheStatusTextsAndHpBarsShowBothSides()
    {
        OpenChoosePanel();
        Play.Do("enemy 2");
        Play.Do("battle");
        // Each empty command lets play advance, so that after five of them at least one attack has
        // been broadcast.
        for (int i = 0; i < 5; i++) Play.Do("");
        var ui = Scenes.BattleUI;
        var player = Scenes.Battle.playerStatus;
        var enemy = Scenes.Battle.enemyStatus;
        Assert.NotEqual("", ui.getBroadCastText());
        // The texts read "PlayerHP:now/max", and each slider must hold now/max as a float from the
        // same status.
        Assert.Equal("PlayerHP:" + player.nowHP + "/" + player.maxHP, ui.playerHPText.text);
        Assert.Equal("EnemyHP:" + enemy.nowHP + "/" + enemy.maxHP, ui.enemyHPText.text);
        Assert.Equal((float)enemy.nowHP / enemy.maxHP, ui.enemyHPSlider.value);
        Assert.Equal((float)player.nowHP / player.maxHP, ui.playerHPSlider.value);
        // The player's ATK of 100 faces Goblin's 90.
        Assert.StartsWith("ATK: 100\n", ui.playerStatusText.text);
        Assert.StartsWith("ATK: 90\n", ui.enemyStatusText.text);
    }

    // An actor that always hits and never crits nor dodges, unless told otherwise.
    static ActorStatus Actor(string name, int maxHP, int atk, float criticalChance = 0, params Equipment[] equipments)
    {
        // BeginBattle sets the actor up from the attributes and applies the battle-begin effects
        // of the given equipments, as the XueZi case below shows.
        var actor = new GameObject(name).AddComponent<ActorStatus>();
        BattleManager.BeginBattle(actor, new ActorInitAttributes(maxHP, atk, 10, 0, 1, criticalChance, 2, null, null), equipments);
        return actor;
    }

    [Fact]
    public void TheRulesOfATurn()
    {
        Play.Begin();
        // a hit takes ATK less DEF, at least 1
        var player = Actor("Player", 1000, 110);
        var enemy = Actor("Enemy", 1000, 5);
        Assert.Equal("Player hits Enemy for 100 damage.", BattleManager.Turn(player, enemy));
        Assert.Equal(900, enemy.nowHP);
        BattleManager.Turn(enemy, player);
        Assert.Equal(999, player.nowHP);

        // a dizzy actor loses its attack
        enemy.buffs[(int)BuffNames.Dizzying].ttl = 1;
        Assert.Equal("Enemy is dizzy and loses the turn.", BattleManager.Turn(enemy, player));
        Assert.Equal(999, player.nowHP);

        // Injured cuts healing by 10% a count
        enemy.buffs[(int)BuffNames.Injured].ttl = 3;
        // Three Injured counts cut healing by 30%: 100 heals 70, so 900 rises to 970.
        enemy.ChangeNowHp(100);
        Assert.Equal(970, enemy.nowHP);

        // Swift: its last stack dodged before its bonus was ever added leaves DDG as it was
        var dodger = Actor("Dodger", 1000, 10);
        // A DDG of 1 dodges every attack, so the stack is spent before the bonus is ever added.
        dodger.ddg = 1;
        dodger.buffs[(int)BuffNames.Swift].ttl = 1;
        Assert.Equal("Dodger dodges the attack of Player.", BattleManager.Turn(player, dodger));
        Assert.Equal(1f, dodger.ddg);

        // Swift: a last stack taken by Spring of Selene takes the bonus off at the next turn start
        var spring = Actor("Spring", 1000, 10, 0, new SaiLeNieDeQuanShui(1));
        spring.buffs[(int)BuffNames.Swift].ttl = 1;
        BattleManager.Turn(spring, player);
        // The bonus shows as 0.3 DDG after the first turn and is gone, at 0, after the second.
        Assert.Equal(0.3f, spring.ddg, 3);
        BattleManager.Turn(spring, player);
        Assert.Equal(0f, spring.ddg, 3);
    }

    [Fact]
    public void UndyingAndAGuardianAngelEachSaveFromOneLethalHit()
    {
        Play.Begin();
        var angel = new ChunGeJia(1) { ownCounts = 1 };
        var player = Actor("Player", 1000, 10, 0, angel);
        var enemy = Actor("Enemy", 1000, 5000);
        // Undying is spent first: the 5000 hit leaves 1 HP and its ttl drops to 0. The next lethal
        // hit uses the ChunGeJia, which restores 500 of 1000 HP and uses up both its counts and
        // its ownCounts; the third hit finds nothing left and kills.
        player.buffs[(int)BuffNames.Undying].ttl = 1;
        BattleManager.Turn(enemy, player);
        Assert.Equal(1, player.nowHP);
        Assert.Equal(0, player.buffs[(int)BuffNames.Undying].ttl);

        BattleManager.Turn(enemy, player);
        Assert.Equal(500, player.nowHP);
        Assert.Equal(0, angel.counts);
        Assert.Equal(0, angel.ownCounts);

        BattleManager.Turn(enemy, player);
        Assert.True(player.nowHP <= 0);
    }

    [Fact]
    public void EquipmentChangesTheAttackAtEachHookStage()
    {
        Play.Begin();
        // battle begin: Boots raise DDG by 2% a copy
        var boots = Actor("Boots", 1000, 10, 0, new XueZi(5));
        // Five copies at 2% each give 0.1 DDG from the start.
        Assert.Equal(0.1f, boots.ddg, 3);

        // being hit: Raven's Feather cancels the first three critical hits
        var feather = new DuYaDeYuMao(1);
        var defender = Actor("Defender", 1000, 10, 0, feather);
        var critter = Actor("Critter", 1000, 110, 1);
        // A crit chance of 1 makes every hit critical; the feather cancels this one, so the
        // defender stays at 1000 and triggerNum drops from three to 2.
        BattleManager.Turn(critter, defender);
        Assert.Equal(1000, defender.nowHP);
        Assert.Equal(2, feather.triggerNum);

        // attack finish: a Scythe heals 5% of the damage dealt a copy
        var scythe = Actor("Scythe", 1000, 210, 0, new LianDao(2));
        scythe.nowHP = 500;
        // ATK 210 less 10 DEF deals 200, and two copies heal 10% of that, so the defender falls
        // from 1000 to 800 and the scythe rises from 500 to 520.
        BattleManager.Turn(scythe, defender);
        Assert.Equal(800, defender.nowHP);
        Assert.Equal(520, scythe.nowHP);
    }
}
