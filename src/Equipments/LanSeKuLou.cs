/*
 * Equipment whose one-time trade per battle adds 100 ATK and removes 500 max HP per copy. The
 * trade happens on whichever comes first: the holder's first hit on the enemy or the first hit the
 * holder takes. isTriggered keeps the two hooks from applying it twice, and Reset clears it.
 */
using AttackMessages;
using Actor;

namespace Equipments
{
    public class LanSeKuLou : Equipment
    {
        public bool isTriggered;
        public LanSeKuLou(int counts)
        {
            id = 27;
            name = "Sapphire Skull";
            description = "Each Sapphire Skull will increase your ATK by 100 but also decrease your max HP by 500.";
            this.counts = counts;
            isTriggered = false;
        }

        public override void Reset()
        {
            isTriggered = false;
        }


        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (!isTriggered)
            {
                hittedMessage.attackerStatus.atk += 100 * counts;
                hittedMessage.attackStatus.atk += 100 * counts;
                hittedMessage.attackerStatus.maxHP -= 500 * counts;
                // Max HP is floored at 1 and current HP is then set to it: maxHP 1200 with counts
                // 3 gives -300, which becomes 1.
                hittedMessage.attackerStatus.maxHP = hittedMessage.attackerStatus.maxHP < 1 ? 1 : hittedMessage.attackerStatus.maxHP;
                hittedMessage.attackerStatus.nowHP = hittedMessage.attackerStatus.maxHP;
                isTriggered = true;
            }
        }

        public override void SkillJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {
            if (!isTriggered)
            {
                // The attack in progress belongs to the enemy, so only the holder's stored ATK
                // rises here.
                hittedMessage.defenderStatus.atk += 100 * counts;
                hittedMessage.defenderStatus.maxHP -= 500 * counts;
                hittedMessage.defenderStatus.maxHP = hittedMessage.defenderStatus.maxHP < 1 ? 1 : hittedMessage.defenderStatus.maxHP;
                hittedMessage.defenderStatus.nowHP = hittedMessage.defenderStatus.maxHP;
                isTriggered = true;
            }
        }
    }
}
