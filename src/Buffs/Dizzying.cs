/*
 * A status that sets the actor's isDizzy flag at turn begin while counts remain, spending one
 * count per turn.
 */
using Actor;

namespace Buffs
{
    public class Dizzying : Buff
    {
        public Dizzying(int ttl)
        {
            id = 4;
            name = "眩晕";
            description = "无法进行自己的回合，每跳过一次，层数-1";
            permanent = false;
            this.ttl = ttl;
        }
        public override void BuffJudgeWhenTurnBegin(ActorStatus actorStatus)
        {
            if (ttl > 0)
            {
                ttl--;
                actorStatus.isDizzy = true;
            }
            else
            {
                // Once ttl is zero, the next turn begin clears the flag: with ttl 2, turns one and
                // two set it and turn three clears it.
                actorStatus.isDizzy = false;
            }
        }
    }
}
