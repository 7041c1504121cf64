/*
 * Equipment that keeps a battle-long total of damage from landed attacks and turns that total into
 * Injured counts on the defender. The attack-finish hook feeds damageAccumulated, and the hit hook
 * reads it and zeroes it.
 */
using AttackMessages;
using Actor;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// Damage is summed across landed attacks; passing the threshold turns the next landed hit into
    /// a 5-count Injured addition.
    /// </summary>
    public class ShaZhuDao : Equipment
    {
        /// <summary>
        /// Reset per battle and zeroed whenever the bonus fires, so any excess over 1000 is not
        /// carried over.
        /// </summary>
        public int damageAccumulated;
        public ShaZhuDao(int counts)
        {
            id = 29;
            name = "Hand Axe";
            description = "If you have Hand Axe: Every time you accumutively deal 1000 damage, the next damage will increase enemy's Wounded count by 5.";
            this.counts = counts;
            damageAccumulated = 0;
        }

        public override void Reset()
        {
            damageAccumulated = 0;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if (attackResultMessage.isHit && !attackResultMessage.isDodge)
                damageAccumulated += attackResultMessage.damage;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            // The test is strictly greater than 1000, so a total of exactly 1000 does not trigger.
            // The 5 added does not depend on counts.
            if (hittedMessage.isHit && !hittedMessage.isDodge && damageAccumulated > 1000)
            {
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Injured].AddTTL(5);
                damageAccumulated = 0;
            }
        }
    }
}
