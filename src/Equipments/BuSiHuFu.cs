using Actor;

namespace Equipments
{
    /// <summary>
    /// Adds a fixed 3 counts of buff slot 2 at battle start, whatever counts is.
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
            // Slot 2 is the status the description calls Immortal.
            actorStatus.buffs[2].AddTTL(3);
        }
    }
}
