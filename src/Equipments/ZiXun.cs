/*
 * Equipment that, on each of the holder's first three turn begins in a battle, rolls 50% per copy
 * to add one Poisoning count to the opponent.
 */
using Actor;
using AttackMessages;
using Buffs;

namespace Equipments
{
    public class ZiXun : Equipment
    {
        /// <summary>
        /// Number of turns used so far, up to 3; Reset starts it over for a new battle.
        /// </summary>
        public int turnCounter;
        public ZiXun(int counts)
        {
            id = 30;
            name = "Violet Fungi";
            description = "Each Voilet Fungi has 50% percent chance to increase enemy's Poisoned count by 1 each first three rounds.";
            this.counts = counts;
            turnCounter = 0;
        }

        public override void Reset()
        {
            turnCounter = 0;
        }

        public override void SkillJudgeWhenTurnBegin(ActorStatus equipmentHolder, ActorStatus oppositeOne)
        {
            if (turnCounter < 3)
            {
                for (int i = 1; i <= counts; i++)
                {
                    if (UnityEngine.Random.value < 0.5f)
                    {
                        oppositeOne.buffs[(int)BuffNames.Poisoning].AddTTL(1);
                    }
                }

                // The counter goes up once per turn, not once per copy, so the window is three
                // turns whatever counts is.
                turnCounter++;
            }
        }
    }
}
