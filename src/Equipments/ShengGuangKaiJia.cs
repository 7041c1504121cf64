using Actor;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// Grants max HP at battle start and adds Fragile and Tired counts on each turn begin while
    /// below half HP.
    /// </summary>
    public class ShengGuangKaiJia : Equipment
    {
        public ShengGuangKaiJia(int counts)
        {
            id = 43;
            name = "Armor of Light";
            description = "Each Armor of Light will increase your HP by 1200 at the beginning. But you will get Fatigued and Fragile when you lose over 50% of your HP.";
            this.counts = counts;
        }
        public override void SkillJudgeWhenBattleBegin(ActorStatus actorStatus)
        {
            // Example: counts 2 adds 2400 max HP; nowHP is refilled to match.
            actorStatus.maxHP += 1200 * counts;
            actorStatus.nowHP = actorStatus.maxHP;
        }

        public override void SkillJudgeWhenTurnBegin(ActorStatus equipmentHolder, ActorStatus oppositeOne)
        {
            // The half threshold is truncated and the check is strict, so exactly half does not
            // trigger.
            if(equipmentHolder.nowHP < (int)(equipmentHolder.maxHP * 0.5f))
            {
                equipmentHolder.buffs[(int)BuffNames.Fragile].AddTTL(1);
                equipmentHolder.buffs[(int)BuffNames.Tired].AddTTL(1);
            }
        }
    }
}
