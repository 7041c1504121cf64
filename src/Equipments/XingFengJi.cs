/*
 * At battle start, lowers the effect of the holder's Tired buff by 0.1 per copy, so 3 copies
 * subtract 0.3, and this happens again each time the hook runs.
 */
using UnityEngine;
using Buffs;

namespace Equipments
{
    /// <summary>
    /// 兴奋剂
    /// </summary>
    /// <param name="counts">一个角色拥有的装备数</param>
    public class XingFengJi: Equipment
    {
        public XingFengJi(int counts)
        {
            id = 15;
            name = "Laudanum";
            description = "Each Laudanum will decrease 10% of the effect of being Fatigued.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.buffs[(int)BuffNames.Tired].effect -= 0.1f * this.counts;
        }
    }
}
