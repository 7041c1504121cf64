/*
 * Equipment that, after each landed critical attack, rolls 50% once per copy and adds one Fragile
 * count to the defender for each success.
 */
using AttackMessages;
using Actor;
using Buffs;

namespace Equipments
{
    public class ShiHuaQuanZhang : Equipment
    {
        public ShiHuaQuanZhang(int counts)
        {
            id = 25;
            name = "Petrifying Staff";
            description = "Each Petrifying Staff has 50% chance to increase enemy's Fragile count by 1 after you critically hit him.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if(attackResultMessage.isCrit && attackResultMessage.isHit && !attackResultMessage.isDodge)
            {
                // The rolls are independent and do not stop on success, so three copies add from 0
                // to 3 counts, 1.5 on average.
                for(int i=1; i <= counts; i++)
                {
                    if (UnityEngine.Random.value < 0.5f)
                    {
                        // Fragile is the status the description calls Fragile.
                        attackResultMessage.defenderStatus.buffs[(int)BuffNames.Fragile].AddTTL(1);
                    }
                }
            }
        }
    }
}
