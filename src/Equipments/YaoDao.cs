/*
 * Equipment that adds 2% per copy of the attacker's max HP to the damage of every hit, with no hit
 * or dodge check.
 */
using Actor;
using AttackMessages;

namespace Equipments
{
    public class YaoDao : Equipment
    {
        public YaoDao(int counts)
        {
            id = 33;
            name = "Muramasa";
            description = "Each Muramasa will give an additional damage equal to 2% of your max HP to your damage.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            hittedMessage.damage += (int)(0.02f * counts * hittedMessage.attackerStatus.maxHP);
        }
    }
}
