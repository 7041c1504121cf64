/*
 * Equipment that heals at each turn begin, through ChangeNowHp, 4% per copy of the HP the holder
 * is missing.
 */
using Actor;

namespace Equipments
{
    public class ShengGuangHuFu : Equipment
    {
        public ShengGuangHuFu(int counts)
        {
            id = 42;
            name = "Amulet of Light";
            description = "Each Amulet of Light will heal 4% of the HP you've lose.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenTurnBegin(ActorStatus equipmentHolder, ActorStatus oppositeOne)
        {
            // The amount is truncated by the int cast: maxHP 1000 and nowHP 500 with one copy heal
            // about 20.
            equipmentHolder.ChangeNowHp((int)(0.04f * counts * (equipmentHolder.maxHP - equipmentHolder.nowHP)));
        }
    }
}
