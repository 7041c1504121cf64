/*
 * Holds an actor's live combat numbers and fills them in one of three ways: from a full argument
 * list, from an ActorInitAttributes template, or by copying another ActorStatus. ChangeNowHp is
 * the HP adjuster shown here. It scales healing down by the Injured buff stored at its BuffNames
 * slot, then caps HP at maxHP. Copies and setters assign the equipment and buff arrays by
 * reference, so actors set up this way share the same Buff objects and stack counts.
 */
using UnityEngine;
using AttackMessages;
using Equipments;
using Buffs;
namespace Actor
{
    /// <summary>
    /// Starting template; passing it to SetActorStatus fills an ActorStatus at full health.
    /// </summary>
    public class ActorInitAttributes
    {
        public int maxHP;
        public int atk;
        public int def;
        public float ddg;
        public float hitRate;
        public float criticalChance;
        public float critRate;
        public Equipment[] equipments;
        public Buff[] buffs;
        public ActorInitAttributes(int maxHP, int atk, int def, float ddg, float hitRate, float criticalChance, float critRate, Equipment[] equipments, Buff[] buffs)
        {
            this.maxHP = maxHP;
            this.atk = atk;
            this.def = def;
            this.ddg = ddg;
            this.hitRate = hitRate;
            this.criticalChance = criticalChance;
            this.critRate = critRate;
            this.equipments = equipments;
            this.buffs = buffs;
        }
    }
    public class ActorStatus : MonoBehaviour
    {
        public int nowHP;
        public int maxHP;
        public int atk;
        public int def;
        public float ddg;
        public float hitRate;
        public float criticalChance;
        public float critRate;
        public Equipment[] equipments;
        public Buff[] buffs;
        public bool isDizzy;
        /// <summary>
        /// Copies every stat but always clears isDizzy; equipments and buffs point to the same
        /// arrays as the source.
        /// </summary>
        public ActorStatus(ActorStatus actorStatus)
        {
            this.nowHP = actorStatus.nowHP;
            this.maxHP = actorStatus.maxHP;
            this.atk = actorStatus.atk;
            this.def = actorStatus.def;
            this.ddg = actorStatus.ddg;
            this.hitRate = actorStatus.hitRate;
            this.criticalChance = actorStatus.criticalChance;
            this.critRate = actorStatus.critRate;
            this.equipments = actorStatus.equipments;
            this.buffs = actorStatus.buffs;
            this.isDizzy = false;
        }
        public void SetActorStatus(int nowHP, int maxHP, int atk, int def, float ddg, float hitRate, float criticalChance, float critRate, Equipment[] equipments, Buff[] buffs)
        {
            this.nowHP = nowHP;
            this.maxHP = maxHP;
            this.atk = atk;
            this.def = def;
            this.ddg = ddg;
            this.hitRate = hitRate;
            this.criticalChance = criticalChance;
            this.critRate = critRate;
            this.equipments = equipments;
            this.buffs = buffs;
            this.isDizzy = false;
        }
        /// <summary>
        /// Unlike the other setter, nowHP is set to the template's maxHP, so the actor starts at
        /// full health.
        /// </summary>
        public void SetActorStatus(ActorInitAttributes actorInitAttributes)
        {
            this.nowHP = actorInitAttributes.maxHP;
            this.maxHP = actorInitAttributes.maxHP;
            this.atk = actorInitAttributes.atk;
            this.def = actorInitAttributes.def;
            this.ddg = actorInitAttributes.ddg;
            this.hitRate = actorInitAttributes.hitRate;
            this.criticalChance = actorInitAttributes.criticalChance;
            this.critRate = actorInitAttributes.critRate;
            this.equipments = actorInitAttributes.equipments;
            this.buffs = actorInitAttributes.buffs;
            this.isDizzy = false;
        }
        /// <summary>
        /// A positive change is healing; anything else is damage, taken in full. HP is capped at
        /// maxHP but has no lower bound here, so it can go below zero.
        /// </summary>
        public void ChangeNowHp(int change)
        {
            // Short-circuit evaluation means buffs is only indexed when healing, and it then needs
            // an Injured entry at index 7.
            if (change > 0 && this.buffs[(int)BuffNames.Injured].isHasTTL())
            {
                float rate = this.buffs[(int)BuffNames.Injured].effect;
                if (rate < 0) rate = 0;
                // Example: effect 0.1 with 3 stacks gives 0.7, so healing 15 becomes (int)10.5 =
                // 10. With 12 stacks it gives -0.2, which is clamped to 0, so no healing happens.
                float correction = 1 - rate * this.buffs[(int)BuffNames.Injured].ttl;
                correction = correction < 0 ? 0 : correction;
                this.nowHP += (int)(correction * change);
            }
            else {
                this.nowHP += change;
            }
            this.nowHP = this.nowHP > this.maxHP ? this.maxHP : this.nowHP;
        }
        /// <summary>
        /// Linear scan that returns the first equipment whose id matches, or null if none does.
        /// </summary>
        public Equipment GetEquipmentById(int id)
        {
            foreach (Equipment equipment in this.equipments)
            {
                if (equipment.id == id)
                {
                    return equipment;
                }
            }
            return null;
        }
    
    }
}
