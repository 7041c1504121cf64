/*
 * Equipment that changes the damage of every hit by comparing current HP. If the defender's HP is
 * equal or higher, it adds 5% of that HP per copy; otherwise it subtracts 50 per copy.
 */
using AttackMessages;

namespace Equipments
{
    public class JuRenShaShou : Equipment
    {
        public JuRenShaShou(int counts)
        {
            id = 37;
            name = "Odds Evener";
            description = "Each Odds Evener will: give an additional damage equal to 5% of enemy's current HP if his HP is more than yours; or, decrease your damage by 50 if his HP is less than yours.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            
            if(hittedMessage.defenderStatus.nowHP >= hittedMessage.attackerStatus.nowHP)
            {
                // For example, a defender with 2000 HP and counts 2 gives (int)(2000*0.05*2) = 200
                // added.
                hittedMessage.damage += (int)(hittedMessage.defenderStatus.nowHP * 0.05f * counts);
            }
            else
            {
                hittedMessage.damage -= 50 * counts;
            }
        }
    }
}
