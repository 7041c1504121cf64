/*
 * Counts turns through the turn-begin hook. When the holder hits while the count equals 3, it
 * raises that hit by 50% per copy and adds Tired to the holder, and Reset sets the count back to
 * 0.
 */
using UnityEngine;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// 充能步枪
    /// </summary>
    /// <param name="counts">一个角色拥有的装备数</param>
    public class ChongNengBuQiang: Equipment
    {
        //用于记录战斗中经过的回合数
        private int turnCounter;
        public ChongNengBuQiang(int counts)
        {
            id = 14;
            name = "Charge Rifle";
            description = "Every three rounds, each Charge Rifle will give you 50% of additional damage and also increase your Fatigued count by 1.";
            turnCounter = 0;
            this.counts = counts;
        }
         public override void Reset()
         {
             turnCounter = 0;
         }
        //每隔3回合，每有一个充能步枪，给本回合的攻击伤害增加50%,同时自身增加1层疲劳
        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            turnCounter ++;
        }

        public override void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
        {
            // The check is for exactly 3, so the bonus goes to the first hit made while the count
            // is 3, and then the count starts again from 0.
            if (turnCounter == 3)
            {
                // For example, 200 damage with 2 copies adds 200*2*50/100 = 200, which doubles the
                // hit, and Tired then grows by 2.
                hittedMessage.damage += hittedMessage.damage * this.counts * 50 /100;
                hittedMessage.attackerStatus.buffs[(int)BuffNames.Tired].AddTTL(this.counts);
                //重置计数
                this.turnCounter = 0;
            }
        }
    }
}
