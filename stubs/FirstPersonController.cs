// Stand-in for the first-person player controller of the engine's standard assets, which the game
// uses on its player object and which can't be had here: only the two messages that the scripts
// send it. It walks and looks nowhere; its enabled tells whether the player has control.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
        void stop_Control()
        {
            enabled = false;
        }

        void start_Control()
        {
            enabled = true;
        }
    }
}
