/*
 * Gives a player's attacks with this item on an EntityAgent a second slashing hit with light
 * knockback, applied after the normal attack handling. Checks run in order: attacker and target
 * types, then game mode, then side, so creative players and client calls add nothing.
 */
using System;
using Vintagestory.GameContent;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;
using Vintagestory.API.Server;

namespace falxvars.Items
{
    internal class ItemBleedFalx : Item
    {
        public override void OnAttackingWith(IWorldAccessor world, Entity byEntity, Entity attackedEntity, ItemSlot itemslot)
        {
            // Base handling runs first, so the extra hit always follows it.
            base.OnAttackingWith(world, byEntity, attackedEntity, itemslot);

            if (byEntity is EntityPlayer player && attackedEntity is EntityAgent target)
            {
                if (player.Player.WorldData.CurrentGameMode == EnumGameMode.Creative)
                {
                    return;
                }

                if (Api is ICoreServerAPI)
                {
                    // Amount 0 at tier 0, with knockback 0.5 and the player as both source and
                    // cause.
                    target.ReceiveDamage(new DamageSource
                    {
                        Source = EnumDamageSource.Entity,
                        SourceEntity = player,
                        CauseEntity = player,
                        DamageTier = 0,
                        KnockbackStrength = 0.5f,
                        HitPosition = target.Pos.XYZ,
                        Type = EnumDamageType.SlashingAttack
                    }, 0);
                }
            }
        }
    }
}
