using UnityEngine;
using AttackMessages;
using Equipments;
using Actor;
namespace Buffs
{
    public class Swift : Buff
    {
        public bool isSwift;
        public Swift(int ttl)
        {
            id = 5;
            name = "迅捷";
            description = "增加30%的闪避率，每一次受到攻击后层数-1";
            permanent = false;
            isSwift = false;
            effect = 0.3f;
            this.ttl = ttl;
        }

        public override void BuffJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {
            // Only dodged hits use up a stack; ttl counts dodges, not hits taken.
            if (hittedMessage.isDodge&&ttl > 0)
            {
                ttl--;
                if (ttl == 0&&isSwift)
                {
                    // The bonus, if it was added, is removed as soon as the last stack is used, not
                    // at the next turn start.
                    hittedMessage.defenderStatus.ddg -= effect;
                    isSwift = false;
                    Debug.Log("DDG下降");
                }
            }
        }
        public override void BuffJudgeWhenTurnBegin(ActorStatus actorStatus)
        {
            // isSwift keeps the bonus from stacking when several turns begin while ttl is still
            // above zero.
            if (ttl > 0&&!isSwift)
            {
                actorStatus.ddg += effect;
                Debug.Log("ddg上升");
                isSwift = true;
            }
            else if (ttl == 0&&isSwift)
            {
                // The last stack was taken by something other than a dodge (Spring of Selene).
                actorStatus.ddg -= effect;
                isSwift = false;
                Debug.Log("DDG下降");
            }
        }



    }
}
