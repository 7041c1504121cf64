/*
 * Equipment that arms after the holder dodges an enemy hit. On the holder's next hit on the enemy,
 * it rolls 50% per copy and adds one Dizzying count on the first success.
 */
using AttackMessages;
using Buffs;

namespace Equipments
{
    public class LangYaBang : Equipment
    {
        public bool isTakingEffect;
        public LangYaBang(int counts)
        {
            id = 36;
            name = "Morning Star";
            description = "After you successfully dodged, each Morning Star has 50% chance to increase enemy's Dizzy count by 1 along with your next attack.";
            this.counts = counts;
            isTakingEffect = false;
        }

        public override void Reset()
        {
            isTakingEffect = false;
        }

        public override void SkillJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {
            // The code treats isHit together with isDodge as a dodge.
            if(hittedMessage.isHit && hittedMessage.isDodge)
            {
                isTakingEffect = true;
            }
        }
        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (isTakingEffect)
            {
                for (int i = 1; i <= counts; i++)
                {
                    if (UnityEngine.Random.value < 0.5f)
                    {
                        hittedMessage.defenderStatus.buffs[(int)BuffNames.Dizzying].AddTTL(1);
                        // The break caps the result at one count whatever the number of copies.
                        // The chance of success is 1-0.5^counts, so two copies give 75%.
                        break;
                    }
                }
                // The equipment disarms whether or not any roll succeeded.
                isTakingEffect = false;
            }
        }
    }
}
