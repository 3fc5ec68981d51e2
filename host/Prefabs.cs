using UnityEngine;

namespace Host
{
    /// <summary>The prefabs PhotonNetwork.Instantiate builds by name.</summary>
    public static class Prefabs
    {
        public static void Register()
        {
        }
    }
}
