/*
 * Halves the attacker's atk while it has stacks, spending one stack each time an attack is
 * prepared. The removed amount is given back on the first prepared attack after the stacks reach
 * zero.
 */
using UnityEngine;
using AttackMessages;
namespace Buffs
{
    public class Tired : Buff
    {
        bool isTired;
        public int tiredCounts;
        public Tired(int ttl)
        {
            id = 3;
            name = "疲劳";
            description = "ATK-50%，每进行一次攻击，层数-1";
            permanent = false;
            this.ttl = ttl;
            effect = 0.5f;
            tiredCounts = 0;
            isTired = false;
        }
        public override void BuffJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {
            if (ttl > 0)
            {
                if (!isTired)
                {
                    // The amount removed is saved for the restore: atk 15 loses (int)7.5 = 7,
                    // leaving 8, and later gets exactly 7 back.
                    tiredCounts = (int)(attackMessage.attackerStatus.atk*effect);
                    attackMessage.attackerStatus.atk -= tiredCounts;
                    Debug.Log("atk下降");
                    isTired = true;
                }
                ttl--;
            }
            else
            {
                if (isTired)
                {
                    attackMessage.attackerStatus.atk += tiredCounts;
                    Debug.Log("atk回复");
                    isTired = false;
                }
            }
        }

    }
}
