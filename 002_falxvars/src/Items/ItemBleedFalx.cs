/*
 * Adds a periodic bonus hit to attacks: each hit on a living entity advances a counter, and every
 * third hit deals extra damage scaled from the target's maximum health.
 */
using System;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;

namespace falxvars.Items;

class ItemBleedFalx : Item
{
    public override void OnAttackingWith(IWorldAccessor world, Entity byEntity, Entity attackedEntity, ItemSlot itemslot)
    {
        byEntity.World.PlaySoundAt(new AssetLocation("game:sounds/player/strike"), byEntity, (byEntity as EntityPlayer)?.Player, false, 12, 1);
        DamageSource bleedDamage = new DamageSource
        {
            Type = EnumDamageType.BluntAttack,
            SourceEntity = byEntity,
            KnockbackStrength = 0,
        };
        if (attackedEntity != null && attackedEntity.Alive)
        {
            hitcount++;
            // The counter starts at 1, so the first bonus lands on the second hit and later ones
            // on every third; hits on different targets share this one count.
            if (hitcount == 3)
            {
                var healthTree = attackedEntity.WatchedAttributes.GetTreeAttribute("health");
                var maxhealth = healthTree?.GetFloat("maxhealth", 0) ?? 0;
                // For example, a maxhealth of 20 gives 4 damage, and a missing health tree gives
                // 0.
                attackedEntity.ReceiveDamage(bleedDamage, maxhealth/5);

                world.Api.Logger.Event("Bleed applied! " + hitcount + " " + maxhealth);
                hitcount = 0;
            }
        }
        base.OnAttackingWith(world, byEntity, attackedEntity, itemslot);
    }

    private sbyte hitcount = 1;
}
