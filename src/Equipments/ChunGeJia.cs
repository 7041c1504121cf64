/*
 * Equipment that holds only identity data and counts, and overrides none of the Equipment hooks.
 */
namespace Equipments
{
    public class ChunGeJia : Equipment
    {
        public ChunGeJia(int counts)
        {
            id = 51;
            name = "Guardian Angel";
            description = "A Guardian Angel can revive you with 50% of your max HP. After that, it will be destoryed.";
            this.counts = counts;
        }
    }
}
