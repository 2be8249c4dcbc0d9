// Stand-in for the game's mod API: only the types and members the mod's files use, written from those callers.
using System;
using System.Collections.Generic;
using Vintagestory.API.Common.Entities;
using Vintagestory.API.Datastructures;

namespace Vintagestory.API.Common
{
    public enum EnumAppSide { Server, Client }
    public enum EnumGameMode { Survival, Creative }
    public enum EnumDamageSource { Entity }
    public enum EnumDamageType { BluntAttack, SlashingAttack, PiercingAttack }

    public interface ILogger
    {
        void Notification(string message);
        void Event(string message);
    }

    public interface ICoreAPI
    {
        EnumAppSide Side { get; }
        ILogger Logger { get; }
        void RegisterItemClass(string className, Type itemType);
    }

    public interface IWorldAccessor
    {
        ICoreAPI Api { get; }
        void PlaySoundAt(AssetLocation location, Entity atEntity, IPlayer dualCallByPlayer, bool randomizePitch, float range, float volume);
    }

    public interface IPlayer
    {
        IWorldPlayerData WorldData { get; }
    }

    public interface IWorldPlayerData
    {
        EnumGameMode CurrentGameMode { get; }
    }

    public class ModInfo
    {
        public string ModID { get; set; }
    }

    public class Mod
    {
        public ModInfo Info;
        public ILogger Logger;
    }

    public abstract class ModSystem
    {
        public Mod Mod;
        public virtual void Start(ICoreAPI api) { }
        public virtual void StartServerSide(Server.ICoreServerAPI api) { }
        public virtual void StartClientSide(Client.ICoreClientAPI api) { }
    }

    public record AssetLocation(string Path);

    public class ItemSlot { }

    public class DamageSource
    {
        public EnumDamageSource Source;
        public Entity SourceEntity, CauseEntity;
        public int DamageTier;
        public float KnockbackStrength;
        public (double X, double Y, double Z) HitPosition;
        public EnumDamageType Type;
    }

    public class Item
    {
        public ICoreAPI Api;

        public virtual void OnAttackingWith(IWorldAccessor world, Entity byEntity, Entity attackedEntity, ItemSlot itemslot)
        {
            // In this stub the base attack only prints the attacked entity's type name, or
            // "nothing" for null, and the tests match that line; the game's method also wears down
            // a tool's durability when it hits a living entity.
            Console.WriteLine("normal attack on " + (attackedEntity?.GetType().Name ?? "nothing"));
        }
    }

    public class EntityAgent : Entity { }

    public class EntityPlayer : EntityAgent
    {
        public IPlayer Player;
    }
}

namespace Vintagestory.API.Common.Entities
{
    public class EntityPos
    {
        public (double X, double Y, double Z) XYZ;
    }

    public class Entity
    {
        public IWorldAccessor World;
        public EntityPos Pos = new();
        public TreeAttribute WatchedAttributes = new();
        TreeAttribute Health => WatchedAttributes.GetTreeAttribute("health");
        public bool Alive => Health.GetFloat("currenthealth") > 0;

        public void ReceiveDamage(DamageSource damageSource, float damage)
        {
            // This stub subtracts the damage straight from current health, with no armor,
            // behaviors or death handling, and returns nothing; the game's ReceiveDamage returns a
            // bool.
            Health["currenthealth"] = Health.GetFloat("currenthealth") - damage;
            Console.WriteLine($"{GetType().Name} takes {damage} {damageSource.Type} from {damageSource.SourceEntity?.GetType().Name}, knockback {damageSource.KnockbackStrength}, health {Health["currenthealth"]}/{Health["maxhealth"]}");
        }
    }
}

namespace Vintagestory.API.Datastructures
{
    public class TreeAttribute : Dictionary<string, object>
    {
        public TreeAttribute GetTreeAttribute(string key) => this.GetValueOrDefault(key) as TreeAttribute;
        /// <summary>
        /// Values are boxed objects that are cast to float, so a stored double or int throws here;
        /// the game's TreeAttribute holds attribute objects instead.
        /// </summary>
        public float GetFloat(string key, float defaultValue = 0) => TryGetValue(key, out var value) ? (float)value : defaultValue;
    }
}

namespace Vintagestory.API.Server
{
    public interface ICoreServerAPI : Common.ICoreAPI { }
}

namespace Vintagestory.API.Client
{
    public interface ICoreClientAPI : Common.ICoreAPI { }
}

namespace Vintagestory.API.Config
{
    public static class Lang
    {
        public static Dictionary<string, string> Texts = new();
        public static string Get(string key) => Texts.GetValueOrDefault(key, key);
    }
}
