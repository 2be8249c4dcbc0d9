/*
 * Makes every attack with this item also deal 0.25 piercing damage to the attacker, credited to
 * the attacker, before the base attack handling runs.
 */
using System;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;

namespace falxvars.Items;

class ItemSharpFalx : Item
{
    public override void OnAttackingWith(IWorldAccessor world, Entity byEntity, Entity attackedEntity, ItemSlot itemslot)
    {
        DamageSource selfDamage = new DamageSource
        {
            Type = EnumDamageType.PiercingAttack,
            SourceEntity = byEntity,
            KnockbackStrength = 0
        };
        byEntity.ReceiveDamage(selfDamage, 0.25F);

        base.OnAttackingWith(world, byEntity, attackedEntity, itemslot);
    }
}
