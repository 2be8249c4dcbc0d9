/*
 * Declares the add-on's entry point, which the game calls on startup; its shared, server and
 * client hooks all have empty bodies, so it sets up nothing on either side.
 */
namespace falxvars
{
    using Vintagestory.API.Datastructures;
    using Vintagestory.API.Server;
    using Vintagestory.API.Common;
    using Vintagestory.API.Client;
    public class falxvarsModSystem: ModSystem
    {
        // Called on server and client
        // Useful for registering block/entity classes on both sides
        public override void Start(ICoreAPI api)
        {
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
