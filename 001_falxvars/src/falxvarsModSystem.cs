/*
 * Declares the add-on's entry point, which the game calls on startup; its shared hook registers
 * both item classes on either side, and its server and client hooks have empty bodies.
 */
namespace falxvars
{
    using Vintagestory.API.Datastructures;
    using Vintagestory.API.Server;
    using Vintagestory.API.Common;
    using Vintagestory.API.Client;
    public class falxvarsModSystem : ModSystem
    {
        // Called on server and client
        // Useful for registering block/entity classes on both sides
        public override void Start(ICoreAPI api)
        {
            api.RegisterItemClass(Mod.Info.ModID + ".sharpfalx", typeof(Items.ItemSharpFalx));
            api.RegisterItemClass(Mod.Info.ModID + ".bleedfalx", typeof(Items.ItemBleedFalx));
        }
        // Called on server side
        public override void StartServerSide(ICoreServerAPI api)
        {
        }
        // Called on client side
        public override void StartClientSide(ICoreClientAPI api)
        {
        }
    }
}
