/*
 * Values index ActorStatus.buffs; Injured, for instance, is slot 7, matching the Injured id.
 */
namespace Buffs
{
    public enum BuffNames
    {
        Blooding, Poisoning, Undying, Tired, Dizzying,Swift,Fragile,Injured
    }
}
