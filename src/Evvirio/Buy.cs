namespace Evvirio
{
    public class Buy
    {
        /// <summary>
        /// Set by Mover when the player's token lands.
        /// </summary>
        public static bool Donepanelopened;
    }
}
