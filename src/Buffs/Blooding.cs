/*
 * A damage-over-time status: at each turn-begin check while ttl is positive, it spends one count
 * and removes a fraction of max HP.
 */
using Actor;

namespace Buffs
{
    public class Blooding : Buff
    {
        public Blooding(int ttl)
        {
            id = 0;
            name = "流血";
            description = "每个自己的回合开始的时候，受到3%最大生命值伤害";
            permanent = false;
            this.ttl = ttl;
            effect = 0.03f;
        }
        public override void BuffJudgeWhenTurnBegin(ActorStatus actorStatus)
        {
            if (ttl > 0)
            {
                ttl--;
                // The loss is effect times maxHP, truncated by the int cast, so 0.03 of maxHP 1000
                // removes roughly 30 HP.
                actorStatus.nowHP -= (int)(effect*actorStatus.maxHP);
            }
        }
    }
}
