/*
 * Equipment that raises the holder's criticalChance and critRate by 0.15 each at every turn begin
 * and keeps running totals of both. After a landed critical attack, both totals are subtracted.
 * Reset zeroes the totals, because the amounts removed must match the amounts added.
 */
using Actor;
using AttackMessages;

namespace Equipments
{
    public class BaoBaoBaShi : Equipment
    {
        /// <summary>
        /// Sum of criticalChance added since the last landed crit.
        /// </summary>
        public float critChanceAccumulated;
        public float critRateAccumulated;
        public BaoBaoBaShi(int counts)
        {
            id = 47;
            name = "Baby Bus";
            description = "Possession of Baby Bus will increase both of your critical chance and critical multiplier by 15% every round. Its effect will be reset after you deal a critical damage.";
            this.counts = counts;
            critChanceAccumulated = 0;
            critRateAccumulated = 0;
        }

        public override void Reset()
        {
            critChanceAccumulated = 0;
            critRateAccumulated = 0;
        }

        public override void SkillJudgeWhenTurnBegin(ActorStatus equipmentHolder, ActorStatus oppositeOne)
        {
            // The step is 0.15 whatever counts is, so three turns without a crit pile about 0.45
            // onto each stat.
            critChanceAccumulated += 0.15f;
            critRateAccumulated += 0.15f;
            equipmentHolder.criticalChance += 0.15f;
            equipmentHolder.critRate += 0.15f;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if(!attackResultMessage.isDodge && attackResultMessage.isHit && attackResultMessage.isCrit)
            {
                attackResultMessage.attackerStatus.criticalChance -= critChanceAccumulated;
                attackResultMessage.attackerStatus.critRate -= critRateAccumulated;
                critChanceAccumulated = 0;
                critRateAccumulated = 0;
            }
        }
    }
}
