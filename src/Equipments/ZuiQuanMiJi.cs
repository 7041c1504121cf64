/*
 * Equipment whose attack hook compares the attacker's Tired status with isTriggered. When they
 * disagree, it adds or removes 0.07*counts of critical chance on both attackerStatus and
 * attackStatus. Reset clears the flag between battles.
 */
using Actor;
using AttackMessages;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// Adds critical chance while the attacker has Tired active and removes it when that
    /// ends.
    /// </summary>
    public class ZuiQuanMiJi : Equipment
    {
        /// <summary>
        /// True while the bonus is on the holder, which keeps the change from being applied twice.
        /// </summary>
        public bool isTriggered;
        public ZuiQuanMiJi(int counts)
        {
            id = 35;
            name = "The Secret of Drunken Master";
            description = "Each The Secret of Drunken Master will increase critical chance by 7%.";
            this.counts = counts;
            isTriggered = false;
        }

        public override void Reset()
        {
            isTriggered = false;
        }

        public override void SkillJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {
            if(attackMessage.attackerStatus.buffs[(int)BuffNames.Tired].isHasTTL() && !isTriggered)
            {
                attackMessage.attackerStatus.criticalChance += 0.07f * counts;
                attackMessage.attackStatus.criticalChance += 0.07f * counts;
                isTriggered = true;
            }
            else if(!attackMessage.attackerStatus.buffs[(int)BuffNames.Tired].isHasTTL() && isTriggered)
            {
                attackMessage.attackerStatus.criticalChance -= 0.07f * counts;
                attackMessage.attackStatus.criticalChance -= 0.07f * counts;
                isTriggered = false;
            }
        }
    }
}
