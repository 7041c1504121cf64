using Actor;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// Adds a fixed 3 counts of Undying at battle start, whatever counts is.
    /// </summary>
    public class BuSiHuFu : Equipment
    {
        public BuSiHuFu(int counts)
        {
            id = 46;
            name = "Oracle of Ribirth";
            description = "Possession of Oracle of Rebirth will increase your Immortal count by 3 in the beginning of a battle.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(ActorStatus actorStatus)
        {
            // Undying is the status the description calls Immortal.
            actorStatus.buffs[(int)BuffNames.Undying].AddTTL(3);
        }
    }
}
