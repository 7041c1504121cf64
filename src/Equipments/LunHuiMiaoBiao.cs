/*
 * Equipment that grants up to counts Karma at every turn begin, capped at 20 in total per battle.
 * Each Karma adds 100 max and current HP, 15 ATK and 10 DEF.
 */
using Actor;

namespace Equipments
{
    public class LunHuiMiaoBiao : Equipment
    {
        public int counter;
        public LunHuiMiaoBiao(int counts)
        {
            id = 50;
            name = "Samsara";
            description = "Each Samsara will give you a Karma at the beginning of a battle.";
            this.counts = counts;
            counter = 0;
        }

        public override void Reset()
        {
            counter = 0;
        }

        public override void SkillJudgeWhenTurnBegin(ActorStatus equipmentHolder, ActorStatus oppositeOne)
        {
            // With counts 3 and counter 18 this gives min(3, 2) = 2; counter then stays at 20 and
            // later turns gain nothing.
            int karmaGained = 20 - counter >= counts ? counts : 20 - counter;
            counter += karmaGained;

            equipmentHolder.maxHP += 100 * karmaGained;
            equipmentHolder.nowHP += 100 * karmaGained;
            equipmentHolder.atk += 15 * karmaGained;
            equipmentHolder.def += 10 * karmaGained;
        }
    }
}
