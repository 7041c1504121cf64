using AttackMessages;
using Actor;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// Each copy rolls 30% on a landed hit to add one to Tired.
    /// </summary>
    public class MeiDuShaDeTouFa : Equipment
    {
        public MeiDuShaDeTouFa(int counts)
        {
            id = 26;
            name = "Medusa's Hair";
            description = "Each Medusa's Hair has 30% chance to increase enemy's Fatigued count by 1 after you hit him.";
            this.counts = counts;
        }
        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            // A dodged or missed attack gives no rolls.
            if(hittedMessage.isHit && !hittedMessage.isDodge)
            {
                for (int i = 1; i <= counts; i++)
                {
                    if (UnityEngine.Random.value < 0.3f)
                    {
                        // Tired is the status the description calls Fatigued.
                        hittedMessage.defenderStatus.buffs[(int)BuffNames.Tired].AddTTL(1);
                    }
                }
            }
        }

    }
}
