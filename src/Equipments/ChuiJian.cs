using UnityEngine;
using AttackMessages;
using Actor;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// Each stacked copy rolls its own 30% chance, so one hit can add up to counts to Poisoning.
    /// </summary>
    public class ChuiJian : Equipment
    {
        public ChuiJian(int counts)
        {
            id = 21;
            name = "Poisoned Blowgun";
            description = "Each Poisoned Blowgun has 30% chance to increase enemy's Poisoned count by 1 after you hit him.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (!hittedMessage.isDodge && hittedMessage.isHit)
            {
                for (int i = 1; i <= counts; i++)
                {
                    // Random.value is in [0,1], so this passes about 30% of the time.
                    if (Random.value < 0.3f)
                    {
                        // AddTTL clamps at zero, so adding here never fails.
                        hittedMessage.defenderStatus.buffs[(int)BuffNames.Poisoning].AddTTL(1);
                    }
                }
            }
        }
    }
}
