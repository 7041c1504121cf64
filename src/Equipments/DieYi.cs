using UnityEngine;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// 蝶翼
    /// </summary>
    /// <param name="counts">一个角色拥有的装备数</param>
    public class DieYi: Equipment
    {
        public DieYi(int counts)
        {
            id = 17;
            name = "Butterfly Wings";
            description = "Each Butterfly Wing will give an additional damage equal to 1% of enemy's max HP is you are Agile.";
            this.counts = counts;
        }
        public override void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
        {
            // Only checks that the attacker's Swift has time left; it works even on dodged or
            // missed hits.
            bool isAttackerBeingAgile = hittedMessage.attackerStatus.buffs[(int)BuffNames.Swift].isHasTTL();
            if (isAttackerBeingAgile)
            {
                // Integer math: 3 copies against 500 max HP add 15.
                hittedMessage.damage += hittedMessage.defenderStatus.maxHP * this.counts /100;
            }
        }
    }
}
