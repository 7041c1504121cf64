/*
 * Cancels the damage of up to three landed, undodged critical hits on the holder by counting
 * triggerNum down, and Reset restores the three charges.
 */
using UnityEngine;

namespace Equipments
{
    /// <summary>
    /// 毒牙的羽毛
    /// </summary>
    /// <param name="counts">一个角色拥有的装备数</param>
    public class DuYaDeYuMao: Equipment
    {
        //记录可抵挡的暴击次数
        public int triggerNum;
        public DuYaDeYuMao(int counts)
        {
            id = 11;
            name = "Raven's Feather";
            description = "The first three critical hit damage your enemy does to you will be cancelled if you have Raven's Feather.";
            triggerNum = 3;
            this.counts = counts;
        }

        public override void Reset()
        {
            this.triggerNum = 3;
        }
        public override void SkillJudgeWhileBeingHitted(AttackMessages.HittedMessage hittedMessage)
        {
            // Only hits that pass the crit check below use up a charge, so normal hits leave
            // triggerNum as it is. Once it reaches 0, crits deal their full damage.
            if (triggerNum > 0)
            {
                if (hittedMessage.isHit && !hittedMessage.isDodge && hittedMessage.isCrit) 
                {
                    hittedMessage.damage = 0;
                    triggerNum--;
                }
            }
        }

    }
}
