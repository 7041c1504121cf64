/*
 * Sets identity and stack count only; overrides no hook and, unlike the other buffs here, is
 * marked permanent.
 */
using UnityEngine;

namespace Buffs
{
    public class Undying:Buff
    {
        public Undying(int ttl)
        {
            id = 2;
            name = "不死";
            description = "在受到致命伤害时，血量不会低于1点，每触发一次层数-1";
            permanent = true;
            this.ttl = ttl;
        }
    }
}
