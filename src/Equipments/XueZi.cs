/*
 * At battle start, adds 0.02 to the holder's ddg for each copy, so 3 copies add 0.06, and each
 * call of the hook adds it again.
 */
using UnityEngine;

namespace Equipments
{
    /// <summary>
    /// 雪鞋
    /// </summary>
    /// <param name="counts">一个角色拥有的装备数</param>
    public class XueZi: Equipment
    {
        public XueZi(int counts)
        {
            id = 18;
            name = "Boots";
            description = "Each Boots will increase your Dodge Chance by 2%.";
            this.counts = counts;
        }
        
        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.ddg += this.counts * 0.02f;
        }
    }
}
