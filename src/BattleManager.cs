using System.Linq;
using UnityEngine;
using Actor;
using AttackMessages;
using Buffs;
using Equipments;

/// <summary>
/// Runs the fight of the Battle scene: the player first, then the two sides in turn, one attack a
/// turn, until one side falls.
/// </summary>
public class BattleManager : MonoBehaviour
{
    public BattleUIControl battleUIControl;
    public SceneLoadScript sceneLoadScript;
    public ActorStatus playerStatus;
    public ActorStatus enemyStatus;

    // seconds between two turns
    public float turnInterval = 0.5f;

    private float timer = 0;
    private bool isPlayerTurn = true;
    private bool isOver = false;

    void Start()
    {
        BeginBattle(playerStatus, PlayerData.Instance.initAttributes, PlayerData.Instance.EquipmentList.Where(eq => eq != null && eq.counts > 0).ToArray());
        BeginBattle(enemyStatus, EnemySelectionManager.SelectedEnemy, EnemySelectionManager.SelectedEnemy.equipments);
        battleUIControl.setActorStatus(true, playerStatus);
        battleUIControl.setActorStatus(false, enemyStatus);
    }

    public static void BeginBattle(ActorStatus actor, ActorInitAttributes actorInitAttributes, Equipment[] equipments)
    {
        actor.SetActorStatus(actorInitAttributes);
        actor.equipments = equipments;
        // one of each status, at the index of its BuffNames value
        actor.buffs = new Buff[] { new Blooding(0), new Poisoning(0), new Undying(0), new Tired(0), new Dizzying(0), new Swift(0), new Fragile(0), new Injured(0) };
        foreach (var eq in actor.equipments)
        {
            eq.Reset();
            eq.SkillJudgeWhenBattleBegin(actor);
        }
        foreach (var buff in actor.buffs)
        {
            buff.BuffJudgeWhenBattleBegin(actor);
        }
    }

    void Update()
    {
        if (isOver) return;
        timer += Time.deltaTime;
        if (timer < turnInterval) return;
        timer = 0;

        battleUIControl.setBroadCastText(isPlayerTurn ? Turn(playerStatus, enemyStatus) : Turn(enemyStatus, playerStatus));
        isPlayerTurn = !isPlayerTurn;
        battleUIControl.setActorStatus(true, playerStatus);
        battleUIControl.setActorStatus(false, enemyStatus);

        if (enemyStatus.nowHP <= 0)
        {
            isOver = true;
            sceneLoadScript.LoadScene(RoomManager.Instance.FinishBattle());
        }
        else if (playerStatus.nowHP <= 0)
        {
            isOver = true;
            battleUIControl.setFailUI();
        }
    }

    /// <summary>
    /// One turn of the attacker: its statuses and equipment at turn begin, then its attack unless
    /// it is dizzy. Returns the line that tells what happened.
    /// </summary>
    public static string Turn(ActorStatus attacker, ActorStatus defender)
    {
        foreach (var buff in attacker.buffs) buff.BuffJudgeWhenTurnBegin(attacker);
        foreach (var eq in attacker.equipments) eq.SkillJudgeWhenTurnBegin(attacker, defender);
        Survive(attacker);
        if (attacker.isDizzy) return attacker.gameObject.name + " is dizzy and loses the turn.";

        AttackMessage attackMessage = new AttackMessage(new AttackStatus(attacker.maxHP, attacker.nowHP, attacker.atk, attacker.def, attacker.ddg,
            attacker.hitRate, attacker.criticalChance, attacker.critRate, attacker.equipments, attacker.buffs), attacker);
        foreach (var eq in attacker.equipments) eq.SkillJudgeWhileReadyToAttack(attackMessage);
        foreach (var buff in attacker.buffs) buff.BuffJudgeWhileReadyToAttack(attackMessage);

        ReadyToBeHitMessage readyToBeHitMessage = new ReadyToBeHitMessage(attackMessage,
            Random.value < attackMessage.attackStatus.hitRate, Random.value < attackMessage.attackStatus.criticalChance);
        HittedMessage hittedMessage = new HittedMessage(readyToBeHitMessage, Random.value < defender.ddg,
            Damage(readyToBeHitMessage.attackStatus, defender.def, readyToBeHitMessage.isCrit), defender);
        foreach (var eq in attacker.equipments) eq.SkillJudgeWhileHittedEnemy(hittedMessage);
        foreach (var buff in attacker.buffs) buff.BuffJudgeWhileHittedEnemy(hittedMessage);
        foreach (var eq in defender.equipments) eq.SkillJudgeWhileBeingHitted(hittedMessage);
        foreach (var buff in defender.buffs) buff.BuffJudgeWhileBeingHitted(hittedMessage);
        if (hittedMessage.isHit && !hittedMessage.isDodge)
        {
            // a hook may have taken the damage below zero; it never heals
            defender.ChangeNowHp(-System.Math.Max(hittedMessage.damage, 0));
        }
        Survive(defender);
        Survive(attacker);

        AttackResultMessage attackResultMessage = new AttackResultMessage(hittedMessage);
        foreach (var eq in attacker.equipments) eq.SkillJudgeWhileAttackFinish(attackResultMessage);
        foreach (var buff in attacker.buffs) buff.BuffJudgeWhileAttackFinish(attackResultMessage);

        if (!hittedMessage.isHit) return attacker.gameObject.name + " misses.";
        if (hittedMessage.isDodge) return defender.gameObject.name + " dodges the attack of " + attacker.gameObject.name + ".";
        return attacker.gameObject.name + (hittedMessage.isCrit ? " lands a critical hit on " : " hits ") + defender.gameObject.name
            + " for " + hittedMessage.damage + " damage.";
    }

    /// <summary>
    /// The damage rule: ATK less the defender's DEF, at least 1, times the crit multiplier on a
    /// crit.
    /// </summary>
    private static int Damage(AttackStatus attackStatus, int def, bool isCrit)
    {
        int damage = System.Math.Max(attackStatus.atk - def, 1);
        return isCrit ? (int)(damage * attackStatus.critRate) : damage;
    }

    /// <summary>
    /// At HP 0 or below a count of Undying keeps the actor at 1 HP; else a Guardian Angel revives
    /// it at half its max HP and is destroyed.
    /// </summary>
    private static void Survive(ActorStatus actor)
    {
        if (actor.nowHP > 0) return;
        Buff undying = actor.buffs[(int)BuffNames.Undying];
        Equipment guardianAngel = actor.GetEquipmentById(51);
        if (undying.isHasTTL())
        {
            actor.nowHP = 1;
            undying.AddTTL(-1);
        }
        else if (guardianAngel != null && guardianAngel.counts > 0)
        {
            actor.nowHP = actor.maxHP / 2;
            guardianAngel.counts--;
            guardianAngel.ownCounts--;
        }
    }

    /// <summary>
    /// The fail panel's button: a new journey.
    /// </summary>
    public void RestartJourney()
    {
        RoomManager.Instance.StartNewJourney();
    }
}
