using AttackMessages;
using Actor;
using Buffs;

namespace Equipments
{
    public class GuNaLaQuanZhang : Equipment
    {
        public GuNaLaQuanZhang(int counts)
        {
            id = 28;
            name = "The Elder Wand";
            description = "Each The Elder Wand will increase enemy's Wounded count by 1 if his HP is more than yours after you hit him.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if(attackResultMessage.isHit && !attackResultMessage.isDodge)
            {
                // The comparison is strict, so equal HP adds nothing.
                if(attackResultMessage.defenderStatus.nowHP > attackResultMessage.attackerStatus.nowHP)
                {
                    // Injured is the status the description calls Wounded, and all copies add at
                    // once as counts.
                    attackResultMessage.defenderStatus.buffs[(int)BuffNames.Injured].AddTTL(counts);
                }
            }
        }
    }
}
