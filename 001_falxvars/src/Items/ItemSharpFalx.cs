/*
 * Gives a player's attacks with this item on an EntityAgent a second slashing hit without
 * knockback, applied after the normal attack handling. Attackers in creative mode and calls off
 * the server add nothing.
 */
using System;
using Vintagestory.GameContent;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;
using Vintagestory.API.Server;

namespace falxvars.Items
{
    internal class ItemSharpFalx : Item
    {
        public override void OnAttackingWith(IWorldAccessor world, Entity byEntity, Entity attackedEntity, ItemSlot itemslot)
        {
            base.OnAttackingWith(world, byEntity, attackedEntity, itemslot);

            if (byEntity is EntityPlayer player && attackedEntity is EntityAgent target)
            {
                if (player.Player.WorldData.CurrentGameMode == EnumGameMode.Creative)
                {
                    return;
                }

                // Detects the server through the world's Api, where the bleed variant reads
                // the item's own Api field.
                if (world.Api is ICoreServerAPI)
                {
                    // Amount 0 at tier 0, with the player recorded as both source and cause
                    // and the hit placed at the target's position.
                    target.ReceiveDamage(new DamageSource
                    {
                        Source = EnumDamageSource.Entity,
                        SourceEntity = player,
                        CauseEntity = player,
                        DamageTier = 0,
                        KnockbackStrength = 0f,
                        HitPosition = target.Pos.XYZ,
                        Type = EnumDamageType.SlashingAttack
                    }, 0);
                }
            }
        }
    }
}
