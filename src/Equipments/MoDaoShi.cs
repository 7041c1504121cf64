using Actor;
using AttackMessages;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// Each copy rolls 70% independently after a landed crit to add one count to Blooding.
    /// </summary>
    public class MoDaoShi : Equipment
    {
        public MoDaoShi(int counts)
        {
            id = 34;
            name = "Whetstone";
            description = "Each Whetstone has a 70% chance to increase enemy's Bleeding count by 1 after you deal a critical damage.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            // A miss, dodge or non-crit gives no rolls.
            if(attackResultMessage.isHit && !attackResultMessage.isDodge && attackResultMessage.isCrit)
            {
                for(int i=1;i<=counts;i++)
                {
                    if (UnityEngine.Random.value < 0.7f)
                    {
                        // Blooding is the status the description calls Bleeding.
                        attackResultMessage.defenderStatus.buffs[(int)BuffNames.Blooding].AddTTL(1);
                    }
                }
            }
        }
    }
}
