/*
 * Equipment that adds counts to a counter at each turn begin. Once the counter reaches 20, the
 * next landed hit gains 20% of the defender's max HP and the counter starts again from zero.
 */
using Actor;
using AttackMessages;
using Buffs;

namespace Equipments
{
    public class SangZhong : Equipment
    {
        public int counter;
        public SangZhong(int counts)
        {
            id = 44;
            name = "The Knell";
            description = "Each The Knell will be Tolled once each round. After the Knells being Tolled 20 times, an additional damage equal to 20% of enemy's max HP will be added to your next attack.";
            this.counts = counts;
            counter = 0;
        }

        public override void Reset()
        {
            counter = 0;
        }

        public override void SkillJudgeWhenTurnBegin(ActorStatus equipmentHolder, ActorStatus oppositeOne)
        {
            counter += counts;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            // With counts 3 the counter reaches 21 after seven turns, and the one past 20 is lost
            // when it resets to 0.
            if(counter >= 20 && hittedMessage.isHit && !hittedMessage.isDodge)
            {
                hittedMessage.damage += (int)(0.2f * hittedMessage.defenderStatus.maxHP);
                counter = 0;
            }
        }
    }
}
