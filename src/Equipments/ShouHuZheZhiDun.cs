/*
 * Equipment that at battle start adds 100 max HP and 10 DEF per copy and refills current HP.
 */
using Actor;

namespace Equipments
{
    public class ShouHuZheZhiDun : Equipment
    {
        public ShouHuZheZhiDun(int counts)
        {
            id = 32;
            name = "Guardian Shield";
            description = "Each Guardian Shield will increase your HP by 100 and DEF by 10 in the beginning of the battle.";
            this.counts = counts;
        }
        public override void SkillJudgeWhenBattleBegin(ActorStatus actorStatus)
        {
            actorStatus.maxHP += 100 * counts;
            // Current HP is set, not raised, so it equals the new maximum afterwards.
            actorStatus.nowHP = actorStatus.maxHP;
            actorStatus.def += 10 * counts;
        }
    }
}
