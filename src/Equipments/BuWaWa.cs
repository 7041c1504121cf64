/*
 * Adds bonus damage to the holder's hits when the defender has both the Tired and Fragile buffs
 * with time left, and the bonus scales with the number of copies the holder owns.
 */
using UnityEngine;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// 布(圣战魔)娃娃
    /// </summary>
    /// <param name="counts">一个角色拥有的装备数</param>
    public class BuWaWa: Equipment
    {
        public BuWaWa(int counts)
        {
            id = 13;
            name = "Doll Chucky";
            description = "Each Doll Chucky will give an additional damage equal to 1% of enemy's max HP if he is both fatigued and fragile.";
            this.counts = counts;
        }
        //自己攻击敌人时，若敌人有疲劳和易伤两种属性，则额外增加敌人最大生命值1%的伤害
        public override void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
        {
            // Neither isHit nor isDodge is checked, so the bonus is added whenever both buffs are
            // active.
            bool isDefenderBeingFatigued = hittedMessage.defenderStatus.buffs[(int)BuffNames.Tired].isHasTTL();
            bool isDefenderBeingFragile = hittedMessage.defenderStatus.buffs[(int)BuffNames.Fragile].isHasTTL();
            if (isDefenderBeingFatigued && isDefenderBeingFragile)
            {
                // The bonus is counts percent of the defender's max HP. For example, maxHP 2000
                // with 2 copies adds 2000*2/100 = 40.
                hittedMessage.damage += hittedMessage.defenderStatus.maxHP * this.counts /100;
            }
        }
    }
}
