/*
 * Equipment that adds 50*counts ATK while the holder's DEF is above 200-50*counts and takes the
 * bonus back once DEF falls to or below that threshold. The isTriggered flag records whether the
 * bonus is applied. Each of the four hooks re-checks the same condition, so the bonus is added or
 * removed only once per crossing. Reset clears the flag for a new battle.
 */
using AttackMessages;
using Actor;

namespace Equipments
{
    public class BanJia : Equipment
    {
        /// <summary>
        /// True while the ATK bonus is on the holder; it must stay in step with the real atk change
        /// so that removal subtracts only a bonus that was added.
        /// </summary>
        public bool isTriggered;

        public BanJia(int counts)
        {
            id = 23;
            name = "Plate Armor";
            description = "If you have n Plate Armor and your DEF is higher than 200-50*n, your ATK will be increased by 50*n.";
            this.counts = counts;
            isTriggered = false;
        }

        public override void Reset()
        {
            isTriggered = false;
        }

        public override void SkillJudgeWhenBattleBegin(ActorStatus actorStatus)
        {
            // With counts 2 the threshold is 100 and the bonus 100: DEF 120 adds 100 ATK, and a
            // later check at DEF 90 removes it.
            if (actorStatus.def > 200 - 50 * counts && !isTriggered)
            {
                actorStatus.atk += 50 * counts;
                isTriggered = true;
            }
            else if (actorStatus.def <= 200 - 50 * counts && isTriggered)
            {
                isTriggered = false;
                actorStatus.atk -= 50 * counts;
            }
        }

        public override void SkillJudgeWhenTurnBegin(ActorStatus equipmentHolder, ActorStatus oppositeOne)
        {
            if (equipmentHolder.def > 200 - 50 * counts && !isTriggered)
            {
                equipmentHolder.atk += 50 * counts;
                isTriggered = true;
            }
            else if (equipmentHolder.def <= 200 - 50 * counts && isTriggered)
            {
                isTriggered = false;
                equipmentHolder.atk -= 50 * counts;
            }
        }

        public override void SkillJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {
            if (attackMessage.attackerStatus.def > 200 - 50 * counts && !isTriggered)
            {
                attackMessage.attackerStatus.atk += 50 * counts;
                // Both attackerStatus and attackStatus get the same change, so the two stay level
                // in ATK for the attack in progress.
                attackMessage.attackStatus.atk += 50 * counts;
                isTriggered = true;
            }
            else if (attackMessage.attackerStatus.def <= 200 - 50 * counts && isTriggered)
            {
                isTriggered = false;
                attackMessage.attackerStatus.atk -= 50 * counts;
                attackMessage.attackStatus.atk -= 50 * counts;
            }
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (hittedMessage.attackerStatus.def > 200 - 50 * counts && !isTriggered)
            {
                hittedMessage.attackerStatus.atk += 50 * counts;
                hittedMessage.attackStatus.atk += 50 * counts;
                isTriggered = true;
            }
            else if (hittedMessage.attackerStatus.def <= 200 - 50 * counts && isTriggered)
            {
                isTriggered = false;
                hittedMessage.attackerStatus.atk -= 50 * counts;
                hittedMessage.attackStatus.atk -= 50 * counts;
            }
        }
    }
}
