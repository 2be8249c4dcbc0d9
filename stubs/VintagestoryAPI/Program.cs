// Stand-in for the game itself: loads one built mod folder, starts its mod systems on a server and
// a client side, builds one of its items from its JSON and swings it, printing what happens.
// dotnet run --project stubs/VintagestoryAPI -- <mod folder> <item code> [swings] [creative] [client] [entity|none] [maxhealth=N]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Vintagestory.API.Client;
using Vintagestory.API.Common;
using Vintagestory.API.Common.Entities;
using Vintagestory.API.Config;
using Vintagestory.API.Datastructures;
using Vintagestory.API.Server;

namespace Vintagestory.GameContent
{
    class ConsoleLogger : ILogger
    {
        public void Notification(string message) => Console.WriteLine("[Notification] " + message);
        public void Event(string message) => Console.WriteLine("[Event] " + message);
    }

    class GameApi : ICoreAPI
    {
        public Dictionary<string, Type> ItemClasses = new();
        public EnumAppSide Side => this is ICoreServerAPI ? EnumAppSide.Server : EnumAppSide.Client;
        public ILogger Logger { get; } = new ConsoleLogger();
        public void RegisterItemClass(string className, Type itemType) => ItemClasses[className] = itemType;
    }

    class ServerApi : GameApi, ICoreServerAPI { }

    class ClientApi : GameApi, ICoreClientAPI { }

    class World : IWorldAccessor
    {
        public ICoreAPI Api { get; set; }

        public void PlaySoundAt(AssetLocation location, Entity atEntity, IPlayer dualCallByPlayer, bool randomizePitch, float range, float volume)
        {
            // This stub only prints the sound path, the entity's type name and the range; pitch,
            // volume and player are ignored.
            Console.WriteLine($"sound {location.Path} at {atEntity.GetType().Name}, range {range}");
        }
    }

    class Player : IPlayer, IWorldPlayerData
    {
        public IWorldPlayerData WorldData => this;
        public EnumGameMode CurrentGameMode { get; set; }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var folder = Path.GetFullPath(args[0]);
            var info = JsonSerializer.Deserialize<ModInfo>(File.ReadAllText(Path.Combine(folder, "modinfo.json")), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            var assembly = Assembly.LoadFile(Path.Combine(folder, info.ModID + ".dll"));
            foreach (var file in Directory.GetFiles(Path.Combine(folder, "assets"), "en.json", SearchOption.AllDirectories))
            {
                var domain = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(file)));
                foreach (var entry in ReadJson(file))
                {
                    Lang.Texts[domain + ":" + entry.Key] = entry.Value;
                }
            }
            var server = new ServerApi();
            var client = new ClientApi();
            foreach (GameApi api in new GameApi[] { server, client })
            {
                // Each ModSystem subclass gets a fresh instance per side, then Start and that
                // side's start method. The game also consults ShouldLoad and ExecuteOrder, which
                // this loop never calls.
                foreach (var type in assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ModSystem))))
                {
                    var system = (ModSystem)Activator.CreateInstance(type);
                    system.Mod = new Mod { Info = info, Logger = api.Logger };
                    system.Start(api);
                    if (api == server) system.StartServerSide(server); else system.StartClientSide(client);
                }
            }
            GameApi side = args.Contains("client") ? client : server;
            // Item JSON is read from the falxvars domain only. Its "class" value must have been
            // registered on the chosen side, or the lookup throws.
            var item = (Item)Activator.CreateInstance(side.ItemClasses[ReadJson(Path.Combine(folder, "assets/falxvars/itemtypes", args[1] + ".json"))["class"]]);
            item.Api = side;
            var world = new World { Api = side };
            var player = Spawn(new EntityPlayer { Player = new Player { CurrentGameMode = args.Contains("creative") ? EnumGameMode.Creative : EnumGameMode.Survival } }, world, 20);
            var maxhealth = args.FirstOrDefault(arg => arg.StartsWith("maxhealth="));
            var target = args.Contains("none") ? null : Spawn(args.Contains("entity") ? new Entity() : new EntityAgent(), world, maxhealth == null ? 20 : float.Parse(maxhealth[10..]));
            var swings = args.Length > 2 && int.TryParse(args[2], out var count) ? count : 1;
            for (var swing = 1; swing <= swings; swing++)
            {
                Console.WriteLine("swing " + swing);
                item.OnAttackingWith(world, player, target, new ItemSlot());
            }
        }

        static Dictionary<string, string> ReadJson(string file) => JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));

        static T Spawn<T>(T entity, IWorldAccessor world, float health) where T : Entity
        {
            entity.World = world;
            entity.WatchedAttributes["health"] = new TreeAttribute { ["currenthealth"] = health, ["maxhealth"] = health };
            return entity;
        }
    }
}
