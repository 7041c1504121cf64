/*
 * On a hit that landed and was not dodged, rolls once for each owned copy, and each success adds
 * one stack of Blooding time to the defender.
 */
using UnityEngine;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// 菜刀
    /// </summary>
    /// <param name="counts">一个角色拥有的装备数</param>
    public class CaiDao: Equipment
    {
        public CaiDao(int counts)
        {
            id = 20;
            name = "Butcher Knife";
            description = "Each Butcher's Knife has 30% chance to increase enemy's Bleeding count by 1 after you hit him.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
        {
            if (!hittedMessage.isDodge && hittedMessage.isHit)
            {
                // Each copy rolls on its own, so with 3 copies one hit can give the defender 0 to
                // 3 stacks, about 0.9 on average.
                for (int i = 1; i <= this.counts; i++)
                {
                    //30%几率
                    if (Random.value < 0.3f)
                        hittedMessage.defenderStatus.buffs[(int)BuffNames.Blooding].AddTTL(1);
                }
            }

        }
    }
}
