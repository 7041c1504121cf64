using AttackMessages;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// The first hit while the defender has Poisoning active raises crit chance and multiplier by
    /// 0.3 for the current attack.
    /// </summary>
    public class DuYa : Equipment
    {
        public bool isTakingEffect;
        public DuYa(int counts)
        {
            id = 39;
            name = "Venom Fang";
            description = "If enemy is poisoned and you have Vemon Fang, both of your cirtical chance and critical multiplier will be increased by 30%.";
            isTakingEffect = false;
            this.counts = counts;
        }

        public override void Reset()
        {
            isTakingEffect = false;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (!isTakingEffect && hittedMessage.defenderStatus.buffs[(int)BuffNames.Poisoning].isHasTTL())
            {
                // Only attackStatus changes and the flag blocks repeats, so later attacks in the
                // battle get no bonus.
                hittedMessage.attackStatus.criticalChance += 0.3f;
                hittedMessage.attackStatus.critRate += 0.3f;
                isTakingEffect = true;
            }
        }
    }
}
