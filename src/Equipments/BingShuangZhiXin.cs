/*
 * Equipment that raises max HP by 400 per copy at battle start and counts landed hits taken. Every
 * goal-th hit adds one Dizzying count to the attacker.
 */
using Actor;
using AttackMessages;
using Buffs;

namespace Equipments
{
    public class BingShuangZhiXin : Equipment
    {
        public int counter;
        /// <summary>
        /// Number of hits needed per trigger, set at battle start to max(6-counts, 3).
        /// </summary>
        public int goal;
        public BingShuangZhiXin(int counts)
        {
            id = 45;
            name = "Fronzen Heart";
            description = "Each Frozen Heart will increase your HP by 400 at the beginning." +
                "If you have n Frozen Heart, then after being hit max(6 - n,3) times, enemy's Dizzy count will be increased by 1 along with your next hit.";
            this.counts = counts;
            goal = 6;
            counter = 0;
        }

        public override void Reset()
        {
            counter = 0;
            goal = 6;
        }

        public override void SkillJudgeWhenBattleBegin(ActorStatus actorStatus)
        {
            // Counts 1 gives 5, and counts 4 would give 2, which is raised to 3.
            goal = 6 - counts >= 3 ? 6 - counts : 3;
            actorStatus.maxHP += 400 * counts;
            // Current HP is refilled to the raised maximum.
            actorStatus.nowHP = actorStatus.maxHP;
        }

        public override void SkillJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {
            if(!hittedMessage.isDodge && hittedMessage.isHit)
            {
                counter++;
                if(counter == goal)
                {
                    hittedMessage.attackerStatus.buffs[(int)BuffNames.Dizzying].AddTTL(1);
                    // Restarting the count means the next trigger needs another goal hits.
                    counter = 0;
                }
            }
        }
    }
}
