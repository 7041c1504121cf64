/*
 * Equipment that sets the holder's criticalChance to -1000 at battle start. After each landed
 * attack, it restores HP equal to 20% per copy of the damage dealt.
 */
using AttackMessages;
using Actor;

namespace Equipments
{
    public class ShengGuangZhiJian : Equipment
    {
        public ShengGuangZhiJian(int counts)
        {
            id = 41;
            name = "Sword of Light";
            description = "You can leech 20% of the damage you deal for each Sword of Light you have, but you cannot make a critical hit anymore.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(ActorStatus actorStatus)
        {
            // The value is assigned rather than added, so any earlier criticalChance changes in
            // this battle are overwritten.
            actorStatus.criticalChance = -1000f;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if(!attackResultMessage.isDodge && attackResultMessage.isHit)
            {
                attackResultMessage.attackerStatus.ChangeNowHp((int)(0.2f * counts * attackResultMessage.damage));
            }
        }
    }
}
