/*
 * Injured only counts stacks: its hook drops one per call, while ActorStatus.ChangeNowHp reads ttl
 * and effect to cut healing by 10% per stack.
 */
using UnityEngine;
using AttackMessages;
namespace Buffs
{
    public class Injured :Buff
    {
        public Injured(int ttl)
        {
            id = 7;
            name = "重伤";
            description = "生命值恢复减少10%*层数，每个回合层数-1";
            permanent = false;
            effect = 0.1f;
            this.ttl = ttl;
        }
        public override void BuffJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if (ttl > 0)
            {
                ttl--;
            }
        }


    }
}
