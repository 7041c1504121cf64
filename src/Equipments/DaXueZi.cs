/*
 * When the holder takes a critical hit that landed and was not dodged, rolls 20% once per copy,
 * and each success adds one stack of Swift time to the holder, who is the defender in this
 * message.
 */
using UnityEngine;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// 大雪鞋
    /// </summary>
    /// <param name="counts">一个角色拥有的装备数</param>
    public class DaXueZi: Equipment
    {
        public DaXueZi(int counts)
        {
            id = 16;
            name = "Giant Boots";
            description = "After you are critically damaged, each Giant Boots will increase your Haste count by 1 in a chance of 20%.";
            this.counts = counts;
        }
        //在被攻击到且受到会心一击的情况下，每个大雪鞋有20%的几率增加1层加速
        public override void SkillJudgeWhileBeingHitted(AttackMessages.HittedMessage hittedMessage)
        {
            //已攻击到且不是miss且受到会心一击
            if (hittedMessage.isHit && !hittedMessage.isDodge && hittedMessage.isCrit)
            {
                // With 2 copies, the chance of gaining at least one stack is 1 - 0.8*0.8 = 36%.
                for (int i = 0; i < this.counts; i++)
                {
                    //20%几率
                    if (Random.value < 0.2f)
                        hittedMessage.defenderStatus.buffs[(int)BuffNames.Swift].AddTTL(1);
                }
                

            }
        }
    }
}
