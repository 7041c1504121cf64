/*
 * Equipment that lowers, at each turn begin and once per copy, the count of a randomly chosen
 * active status on the holder by one. Each pass rebuilds the list of statuses with ttl above zero,
 * so a status emptied by one pass is not picked by the next.
 */
using AttackMessages;
using Actor;
using Buffs;

namespace Equipments
{
    public class SaiLeNieDeQuanShui : Equipment
    {
        public SaiLeNieDeQuanShui(int counts)
        {
            id = 22;
            name = "Spring of Selene";
            description = "Each Spring of Selene will decrease the count of a random status you have by 1.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenTurnBegin(ActorStatus equipmentHolder, ActorStatus oppositeOne)
        {
            for (int i = 1; i <= counts; i++)
            {
                // The holder's buffs array must have at least as many entries as BuffNames has
                // names, since j walks that whole range.
                int[] hasBuffIndexes = new int[System.Enum.GetNames(typeof(BuffNames)).Length];
                int indexCounter = -1;

                for (int j = 0; j < hasBuffIndexes.Length; j++)
                {
                    if (equipmentHolder.buffs[j].ttl > 0)
                    {
                        hasBuffIndexes[++indexCounter] = j;
                    }
                }
                if (indexCounter > -1)
                {
                    // indexCounter is the last filled slot, and the integer Range excludes its
                    // maximum, so Range(0, indexCounter+1) picks evenly among the filled slots.
                    int selectedIndex = hasBuffIndexes[indexCounter > 0 ? UnityEngine.Random.Range(0, indexCounter+1) : 0];
                    equipmentHolder.buffs[selectedIndex].AddTTL(-1);
                }
            }
        }
    }
}
