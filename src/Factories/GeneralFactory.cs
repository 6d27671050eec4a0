using System.Collections.Generic;
using UnityEngine;

namespace Factories {
    /// <summary>
    /// Recycling factory for one prefab: removed objects are deactivated and handed out again.
    /// </summary>
    public class GeneralFactory : MonoBehaviour {
        public GameObject prefab;
        private Stack<GameObject> pool = new Stack<GameObject>();

        internal bool RequestPF(out GameObject goToFill) {
            // A pooled object destroyed meanwhile (with the room it was left in) is skipped.
            while (pool.Count > 0) {
                goToFill = pool.Pop();
                if (goToFill != null) {
                    // ResetBasicDataOnStart's OnEnable puts a reused object back at its parent's origin.
                    goToFill.SetActive(true);
                    return true;
                }
            }
            goToFill = Instantiate(prefab);
            return true;
        }

        internal void RemovePF(GameObject goToRemove) {
            goToRemove.SetActive(false);
            pool.Push(goToRemove);
        }
    }
}
