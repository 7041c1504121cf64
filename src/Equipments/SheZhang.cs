using Actor;
using AttackMessages;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// After each of the holder's attacks, triggers the defender's Poisoning turn-start effect once
    /// more.
    /// </summary>
    public class SheZhang : Equipment
    {

        public SheZhang(int counts)
        {
            id = 48;
            name = "Yuan-ti Scepter";
            description = "Every time your turn ends, possession of Yuan-ti Scepter will decrease the enemy's HP by 5% if he is Poisoned.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            // Calls the buff's own turn-start logic, so it follows that buff's rules for TTL use
            // and damage.
            attackResultMessage.defenderStatus.buffs[(int)BuffNames.Poisoning].BuffJudgeWhenTurnBegin(attackResultMessage.defenderStatus);
        }
    }
}
