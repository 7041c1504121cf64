/*
 * At each turn start, raises the holder's atk by 45 per copy while the enemy's HP is at least 90%
 * of max, and takes the bonus back once it falls below that. isTriggered records whether the bonus
 * is currently applied, so it is not added or removed twice in a row.
 */
using UnityEngine;

namespace Equipments
{
    /// <summary>
    /// 特制小刀
    /// </summary>
    /// <param name="counts">一个角色拥有的装备数</param>
    public class TeZhiXiaoDao: Equipment
    {
        //用于判断战斗过程中克敌血量在90%以上时有没有被触发过(触发过会提高攻击力)
        public bool isTriggered;
        public TeZhiXiaoDao(int counts)
        {
            id = 12;
            name = "Special Knife";
            description = "Each Special Knife will increase your ATK by 45 when your enemy's remaining HP is more than 90% of his max HP.";
            isTriggered = false;
            this.counts = counts;
        }

        public override void Reset()
        {
            isTriggered = false;
        }
        //在一轮开始前判断当前角色克敌血量，当克敌剩余血量大于90%时，角色的攻击力增加
        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            // For example, nowHP 900 of maxHP 1000 gives 0.9, which meets the >= check, and 2
            // copies then add 90 atk.
            float enemyNowHpPercent = (float)oppositeOne.nowHP / oppositeOne.maxHP;
            if (!isTriggered && enemyNowHpPercent >= 0.9f)
            {
                equipmentHolder.atk+=(45 * counts);
                isTriggered = true;
            }
            else if (isTriggered && enemyNowHpPercent < 0.9f)
            {
                isTriggered = false;
                equipmentHolder.atk-=(45 * counts);
            }
        }
    }
}
