/*
 * Base class for statuses. Its public fields hold the status data and the ttl counter. Its empty
 * virtual hooks mark the battle moments a subclass can react to, each receiving either an actor's
 * status or the message for that moment of the attack.
 */
using Actor;
using AttackMessages;

namespace Buffs
{
    public class Buff
    {
        public int id;
        public string name;
        public string description;
        public bool permanent;
        public int ttl;
        public float effect;
        public void AddTTL(int delta)
        {
            ttl += delta;
            // Clamps at zero, so AddTTL(-5) on ttl 3 leaves 0 rather than -2.
            ttl = ttl >= 0 ? ttl : 0;
        }
        public bool isHasTTL()
        {
            return ttl > 0;
        }

        public virtual void BuffJudgeWhenBattleBegin(ActorStatus actorStatus)
        {

        }
        public virtual void BuffJudgeWhenTurnBegin(ActorStatus actorStatus)
        {

        }

        public virtual void BuffJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {

        }
        public virtual void BuffJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {

        }
        public virtual void BuffJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {

        }
        public virtual void BuffJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {

        }
    }

}
