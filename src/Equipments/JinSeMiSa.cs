/*
 * Equipment that watches, as the holder takes hits, for the first drop of current HP below 60% of
 * max HP and, separately, below 20%. Each crossing sets the counts of six statuses to zero on both
 * actors. Each threshold fires once per battle: under60 and under20 record which have fired, and
 * Reset clears them. A single hit that drops HP from above 60% to below 20% runs both blocks in
 * turn.
 */
using Actor;
using AttackMessages;
using Buffs;

namespace Equipments
{
    public class JinSeMiSa : Equipment
    {
        /// <summary>
        /// Set once HP first falls below 60%, which stops the 60% clear from repeating.
        /// </summary>
        public bool under60;
        public bool under20;
        public JinSeMiSa(int counts)
        {
            id = 49;
            name = "Golden Missa";
            description = "The first time your HP becomes less than 60% and 20%, all the status count of you and enemy will be set to zero.";
            this.counts = counts;
            under60 = false;
            under20 = false;
        }

        public override void Reset()
        {
            under20 = false;
            under60 = false;
        }

        public override void SkillJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {
            // The comparison is strict: with maxHP 1000 the bound is 600, so nowHP 600 does not
            // fire and 599 does.
            if(!under60 && hittedMessage.defenderStatus.nowHP < (int)(0.6f * hittedMessage.defenderStatus.maxHP))
            {
                under60 = true;

                // Undying and Swift are deliberately left out and keep their counts.
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Blooding].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Poisoning].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Tired].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Dizzying].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Fragile].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Injured].ttl = 0;

                // The defender here is the holder, and its statuses are cleared the same way as
                // the attacker's.
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Blooding].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Poisoning].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Tired].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Dizzying].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Fragile].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Injured].ttl = 0;
            }
            // This check is separate from the 60% block rather than an else, so one deep hit can
            // run both clears.
            if (!under20 && hittedMessage.defenderStatus.nowHP < (int)(0.2f * hittedMessage.defenderStatus.maxHP))
            {
                // The flag is set before clearing, so later hits below 20% do nothing more.
                under20 = true;

                hittedMessage.attackerStatus.buffs[(int)BuffNames.Blooding].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Poisoning].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Tired].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Dizzying].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Fragile].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Injured].ttl = 0;

                hittedMessage.defenderStatus.buffs[(int)BuffNames.Blooding].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Poisoning].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Tired].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Dizzying].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Fragile].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)BuffNames.Injured].ttl = 0;
            }
        }
    }
}
