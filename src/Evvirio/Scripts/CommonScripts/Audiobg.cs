using UnityEngine;

namespace Evvirio.Scripts.CommonScripts
{
    /// <summary>
    /// The menu music, on the object with its AudioSource.
    /// </summary>
    public class Audiobg : MonoBehaviour
    {
        void Start()
        {
            GetComponent<AudioSource>().Play();
        }

        public void stopBgPlay()
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
