/*
 * At each turn start with stacks, spends one and deals 5% of current HP, truncated. 99 HP loses 4,
 * and below 20 HP the damage rounds to 0.
 */
using UnityEngine;
using Actor;
namespace Buffs
{
    public class Poisoning : Buff
    {
        public Poisoning(int ttl)
        {
            id = 1;
            name = "中毒";
            description = "每个自己的回合开始的时候，受到5%当前生命值伤害";
            permanent = false;
            effect = 0.05f;
            this.ttl = ttl;
        }
        public override void BuffJudgeWhenTurnBegin(ActorStatus actorStatus)
        {
            if (ttl>0)
            {
                ttl--;
                actorStatus.ChangeNowHp(-1*(int)(effect*actorStatus.nowHP));
            }
        }
    }
}
