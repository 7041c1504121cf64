/*
 * Equipment that, on each landed hit, adds a share of the defender's max HP to the damage and
 * costs the attacker 5% of current HP.
 */
using AttackMessages;
using Actor;

namespace Equipments
{
    public class ShuangRenJian : Equipment
    {
        public ShuangRenJian(int counts)
        {
            id = 40;
            name = "Double Edge Blade";
            description = "- If you have Double Edge Blade: You will get an additional damage equal to 5.7% of enemy's max HP to him, but will also deal a damage equal to 5% of your current HP to yourself." +
                "- If you have more than one Double Edge Blade: Each extra Double Edge Blade you have will give more additional damage equal to 0.7 % of enemy's max HP.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if(hittedMessage.isHit && !hittedMessage.isDodge)
            {
                // The share is 0.05+0.007*counts: one copy gives 5.7%, matching the description,
                // and each extra copy adds 0.7%.
                hittedMessage.damage += (int)((0.05f + 0.007f * counts) * hittedMessage.defenderStatus.maxHP);
                hittedMessage.attackerStatus.ChangeNowHp((int)(-0.05f * hittedMessage.attackerStatus.nowHP));
            }
        }
    }
}
