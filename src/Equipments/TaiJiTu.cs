/*
 * Equipment that gives the holder DEF in proportion to missing HP, 30*counts times the fraction
 * lost, recomputed in four hooks. Each hook removes the previous gainDef, recalculates from
 * current HP and applies the new value, so the bonus follows HP without stacking. gainDef must
 * always equal what is currently added to DEF, which is why Reset zeroes it.
 */
using Actor;
using AttackMessages;

namespace Equipments
{
    public class TaiJiTu : Equipment
    {
        /// <summary>
        /// Amount currently added to the holder's def.
        /// </summary>
        int gainDef;
        public TaiJiTu(int counts)
        {
            id = 24;
            name = "Symbol of Tai Chi";
            description = "Each Symbol of Tai Chi will increase your DEF by x%*30 where x% is the percentage of the HP you've lose.";
            this.counts = counts;
            gainDef = 0;
        }

        public override void Reset()
        {
            gainDef = 0;
        }

        public override void SkillJudgeWhenTurnBegin(ActorStatus equipmentHolder, ActorStatus oppositeOne)
        {
            equipmentHolder.def -= gainDef;
            // With counts 2, maxHP 1000 and nowHP 250, this gives (30*2*750)/1000 = 45 DEF; maxHP
            // must not be zero.
            gainDef = (int)((float)(30 * counts * (equipmentHolder.maxHP - equipmentHolder.nowHP))/ equipmentHolder.maxHP);
            equipmentHolder.def += gainDef;
        }

        public override void SkillJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {
            // In the attack hooks the holder is the attacker, so attackerStatus is the one
            // updated.
            attackMessage.attackerStatus.def -= gainDef;
            gainDef = (int)((float)(30 * counts * (attackMessage.attackerStatus.maxHP - attackMessage.attackerStatus.nowHP)) / attackMessage.attackerStatus.maxHP);
            attackMessage.attackerStatus.def += gainDef;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            hittedMessage.attackerStatus.def -= gainDef;
            gainDef = (int)((float)(30 * counts * (hittedMessage.attackerStatus.maxHP - hittedMessage.attackerStatus.nowHP)) / hittedMessage.attackerStatus.maxHP);
            hittedMessage.attackerStatus.def += gainDef;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            attackResultMessage.attackerStatus.def -= gainDef;
            gainDef = (int)((float)(30 * counts * (attackResultMessage.attackerStatus.maxHP- attackResultMessage.attackerStatus.nowHP)) / attackResultMessage.attackerStatus.maxHP);
            attackResultMessage.attackerStatus.def += gainDef;
        }
    }
}
