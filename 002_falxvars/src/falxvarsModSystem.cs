/*
 * Registers the two falx item classes under names prefixed with the mod ID on both client and
 * server, and logs a greeting as each side starts.
 */
using System.Linq;
using Vintagestory.API.Common;
using Vintagestory.API.Config;

namespace falxvars
{
    public class falxvarsModSystem : ModSystem
    {
        // Called on server and client
        // Useful for registering block/entity classes on both sides
        public override void Start(ICoreAPI api)
        {
            Mod.Logger.Notification("Hello from template mod: " + api.Side);
            // The class name is the mod ID, a dot and the suffix, and item assets must use this
            // exact name to get the class's behaviour.
            api.RegisterItemClass(Mod.Info.ModID + ".sharpfalx", typeof(Items.ItemSharpFalx));
            api.RegisterItemClass(Mod.Info.ModID + ".bleedfalx", typeof(Items.ItemBleedFalx));
        }

        public override void StartServerSide(Vintagestory.API.Server.ICoreServerAPI api)
        {
            Mod.Logger.Notification("Hello from template mod server side: " + Lang.Get("falxvars:hello"));
        }

        public override void StartClientSide(Vintagestory.API.Client.ICoreClientAPI api)
        {
            Mod.Logger.Notification("Hello from template mod client side: " + Lang.Get("falxvars:hello"));
        }
    }
}
