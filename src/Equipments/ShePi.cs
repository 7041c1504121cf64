/*
 * Equipment that raises the effect value of the defender's Poisoning status by 0.02 per copy once
 * per battle. isTakingEffect guards the once-only change, and Reset clears it.
 */
using AttackMessages;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// A one-time permanent addition to the defender's Poisoning effect, applied after the holder's
    /// first finished attack.
    /// </summary>
    public class ShePi : Equipment
    {
        public bool isTakingEffect;
        public ShePi(int counts)
        {
            id = 38;
            name = "Serpant Plate";
            description = "The Serpant Plate will increase the effect of enemy's Poisoned status by 2%.";
            isTakingEffect = false;
            this.counts = counts;
        }

        public override void Reset()
        {
            isTakingEffect = false;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if (!isTakingEffect)
            {
                // The change is made on the defender's Buff object itself, so it stays on that
                // object; two copies add 0.04.
                attackResultMessage.defenderStatus.buffs[(int)BuffNames.Poisoning].effect += 0.02f * counts;
                isTakingEffect = true;
            }
        }
    }
}
