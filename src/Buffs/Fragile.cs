/*
 * Halves the holder's defence while it has stacks, spending one stack per turn start. The removed
 * amount is restored at the first turn start after the stacks run out.
 */
using UnityEngine;
using AttackMessages;
using Actor;

namespace Buffs
{
    public class Fragile:Buff
    {
        private bool isFragile;
        private int fragileCount;
        public Fragile(int ttl)
        {
            id = 6;
            name = "脆弱";
            description = "防御力降低50%，每回合层数-1";
            permanent = false;
            this.ttl = ttl;
            effect = 0.5f;
            isFragile = false;
            fragileCount = 0;
        }

        public override void BuffJudgeWhenTurnBegin(ActorStatus actorStatus)
        {
            if (ttl > 0)
            {
                if (!isFragile)
                {
                    // Stores the exact amount removed, so the restore adds back only that amount
                    // and keeps other def changes. For example, def 25 loses (int)12.5 = 12,
                    // leaving 13.
                    fragileCount = (int)(actorStatus.def*effect);
                    actorStatus.def -= fragileCount;
                    Debug.Log("def下降");
                    isFragile = true;
                }
                ttl--;
            }
            else
            {
                if (isFragile)
                {
                    actorStatus.def += fragileCount;
                    Debug.Log("def回复");
                    isFragile = false;
                }
            }
        }
    }
}
