// Stand-in for the Lean Pool asset, which can't be had here: only Despawn, which returns a clone to
// the pool by deactivating its GameObject.
using UnityEngine;

namespace Lean.Pool
{
    public static class LeanPool
    {
        public static void Despawn(Component clone)
        {
            clone.gameObject.SetActive(false);
        }
    }
}
