/*
 * After an attack that hit and was not dodged, heals the attacker by 5% of the damage dealt for
 * each copy.
 */
using UnityEngine;

namespace Equipments
{
    /// <summary>
    /// 镰刀
    /// </summary>
    /// <param name="counts">一个角色拥有的装备数</param>
    public class LianDao: Equipment
    {
        public LianDao(int counts)
        {
            id = 19;
            name = "Scythe";
            description = "You can leech 5% of the damage you make for each Scythe you have.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileAttackFinish(AttackMessages.AttackResultMessage attackResultMessage)
        {
            //若攻击成功且未被闪避，则可额外回复本次造成伤害的(5*装备数)%的生命值
            if (attackResultMessage.isHit && !attackResultMessage.isDodge)
            {
                // The product is cast to int, so 2 copies and 150 damage heal 15, while 1 copy and
                // 19 damage give 0.95, which becomes 0.
                attackResultMessage.attackerStatus.ChangeNowHp((int)((0.05f*counts)*attackResultMessage.damage));
            }

        }
    }
}
