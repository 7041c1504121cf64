using Actor;
using AttackMessages;

namespace Equipments
{
    /// <summary>
    /// Base equipment. ownCounts is the number of copies owned, counts the number chosen for
    /// battle; the hooks default to doing nothing.
    /// </summary>
    public class Equipment
    {
        public int id;
        public string name;
        public string description;
        public int counts;
        public int ownCounts;

        /// <summary>
        /// Clears what the equipment kept from an earlier battle.
        /// </summary>
        public virtual void Reset()
        {

        }

        public virtual void SkillJudgeWhenBattleBegin(ActorStatus actorStatus)
        {

        }
        public virtual void SkillJudgeWhenTurnBegin(ActorStatus equipmentHolder, ActorStatus oppositeOne)
        {

        }

        public virtual void SkillJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {

        }
        public virtual void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {

        }
        public virtual void SkillJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {

        }
        public virtual void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {

        }
    }
}
