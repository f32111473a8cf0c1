using UnityEngine;

namespace Evvirio.Scripts.CommonScripts
{
    public class MenuPauseScript : MonoBehaviour
    {
        /// <summary>
        /// While true, the menu's settings button does nothing.
        /// </summary>
        public static bool paused;
    }
}
