/*
 * Equipment that raises the attacker's critRate by 0.1*counts on each landed critical hit, keeps
 * the running total in effect, and removes the whole total on the next landed non-critical hit.
 */
using AttackMessages;

namespace Equipments
{
    public class BaoAnDeJingGun : Equipment
    {
        public bool isTakingEffect;
        /// <summary>
        /// Sum of critRate added since the last non-critical hit, kept so exactly that much can be
        /// taken back.
        /// </summary>
        public float effect = 0;
        public BaoAnDeJingGun(int counts)
        {
            id = 31;
            name = "Baoan's Boton";
            description = "Each Baoan's Baton will increase your critical multiplier by 10% every time you critically hit the enemy. The effect will be reset after a non-critical damage.";
            this.counts = counts;
            isTakingEffect = false;
        }

        public override void Reset()
        {
            isTakingEffect = false;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if(hittedMessage.isHit && !hittedMessage.isDodge && hittedMessage.isCrit)
            {
                effect += 0.1f * counts;
                hittedMessage.attackerStatus.critRate += 0.1f * counts;
            }
            else if(hittedMessage.isHit && !hittedMessage.isDodge && !hittedMessage.isCrit)
            {
                // With counts 2, two crits add 0.2 each, so effect holds about 0.4 and this hit
                // subtracts all of it.
                hittedMessage.attackerStatus.critRate -= effect;
                effect = 0;
            }
        }
    }
}
