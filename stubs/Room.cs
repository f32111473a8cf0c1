// Stand-in for the real-time multiplayer room: the names of the seats, the local seat, send-to-all
// (each message is kept, so the host can print it) and the hand-over of an incoming message to the
// listener that the game registered. No network.
using System.Collections.Generic;

namespace Multiplayer
{
    public interface RoomListener
    {
        void OnRealTimeMessageReceived(byte[] data);
    }

    public static class Room
    {
        public static List<string> names = new List<string>();
        public static int localSeat;
        public static List<byte[]> sent = new List<byte[]>();
        public static RoomListener listener;

        public static void SendToAll(byte[] data)
        {
            sent.Add(data);
        }

        public static void Receive(byte[] data)
        {
            listener.OnRealTimeMessageReceived(data);
        }
    }
}
