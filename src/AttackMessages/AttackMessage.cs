/*
 * Defines the messages passed along an attack. The base AttackMessage carries the attack's numbers
 * and the attacker. ReadyToBeHitMessage adds hit and crit flags, HittedMessage adds dodge, damage
 * and the defender, and AttackResultMessage closes the chain. Each stage is built from the
 * previous one through copy constructors that chain up the hierarchy, so every earlier field is
 * carried forward. AttackStatus is duplicated at each step, but its arrays and both ActorStatus
 * references stay shared, so a buff that changes attackerStatus or defenderStatus changes the
 * actor itself.
 */
using UnityEngine;
using Buffs;
using Equipments;
using Actor;
namespace AttackMessages
{
    /// <summary>
    /// Snapshot of the stats used for one attack; its second constructor copies the values field by
    /// field.
    /// </summary>
    public class AttackStatus
    {
        public int maxHP;
        public int nowHP;
        public int atk;
        public int def;
        public float ddg;
        public float hitRate;
        public float criticalChance;
        public float critRate;
        public Equipment[] equipments;
        public Buff[] buffs;
        public AttackStatus(int maxHP, int nowHP, int atk, int def, float ddg, float hitRate, float criticalChance, float critRate, Equipment[] equipments, Buff[] buffs)
        {
            this.maxHP = maxHP;
            this.nowHP = nowHP;
            this.atk = atk;
            this.def = def;
            this.ddg = ddg;
            this.hitRate = hitRate;
            this.criticalChance = criticalChance;
            this.critRate = critRate;
            this.equipments = equipments;
            this.buffs = buffs;
        }
        /// <summary>
        /// Numbers are copied, but equipments and buffs are the same arrays as in the source.
        /// </summary>
        public AttackStatus(AttackStatus attackStatus)
        {
            maxHP = attackStatus.maxHP;
            nowHP = attackStatus.nowHP;
            atk = attackStatus.atk;
            def = attackStatus.def;
            ddg = attackStatus.ddg;
            hitRate = attackStatus.hitRate;
            criticalChance = attackStatus.criticalChance;
            critRate = attackStatus.critRate;
            equipments = attackStatus.equipments;
            buffs = attackStatus.buffs;
        }
    }
    

    public class AttackMessage
    {
        public AttackStatus attackStatus;
        public ActorStatus attackerStatus;

        public AttackMessage(AttackMessage attackMessage)
        {
            // attackStatus is copied so later stages can change numbers without touching the
            // earlier message, but attackerStatus stays the same live object.
            attackStatus = new AttackStatus(attackMessage.attackStatus);
            attackerStatus = attackMessage.attackerStatus;
        }
        public AttackMessage(AttackStatus attackStatus,ActorStatus attackerStatus)
        {
            this.attackStatus = attackStatus;
            this.attackerStatus = attackerStatus;
        }
    }
    public class ReadyToBeHitMessage : AttackMessage
    {
        public bool isHit;
        public bool isCrit;
        public ReadyToBeHitMessage(AttackMessage attackMessage,bool isHit, bool isCrit) : base(attackMessage)
        {
            this.isHit = isHit;
            
            this.isCrit = isCrit;
        }
        /// <summary>
        /// Chains to the AttackMessage copy constructor, which duplicates attackStatus, then copies
        /// the two flags.
        /// </summary>
        public ReadyToBeHitMessage(ReadyToBeHitMessage readyToBeHitMessage) : base(readyToBeHitMessage)
        {
            isHit = readyToBeHitMessage.isHit;
            isCrit = readyToBeHitMessage.isCrit;
        }
    }
    public class HittedMessage : ReadyToBeHitMessage
    {
        public bool isDodge;
        public int damage;
        public ActorStatus defenderStatus;
        /// <summary>
        /// Promotes a ready-to-be-hit message to the hit stage by adding the defender's outcome.
        /// </summary>
        public HittedMessage(ReadyToBeHitMessage readyToBeHitMessage, bool isDodge, int damage, ActorStatus defenderStatus) : base(readyToBeHitMessage)
        {
            this.isDodge = isDodge;
            this.damage = damage;
            this.defenderStatus = defenderStatus;
        }
        public HittedMessage(HittedMessage hittedMessage) : base(hittedMessage)
        {
            isDodge = hittedMessage.isDodge;
            damage = hittedMessage.damage;
            defenderStatus = hittedMessage.defenderStatus;
        }
    }
    /// <summary>
    /// Adds no fields; it only marks the final stage and is built from a HittedMessage with
    /// everything copied across.
    /// </summary>
    public class AttackResultMessage : HittedMessage
    {
        public AttackResultMessage(HittedMessage hittedMessage) : base(hittedMessage)
        {
        }
    }
}
