using UnityEngine;

namespace AssemblyCSharp.Assets.Scripts.Infrastructure
{
    /// <summary>
    /// Turns the touch into dives: touch down dives, touch up stands.
    /// </summary>
    public class InputManager : MonoBehaviour
    {
        public GameManager manager;

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                manager.SetDiving(true);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                manager.SetDiving(false);
            }
        }
    }
}
