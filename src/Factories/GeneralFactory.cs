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
            if (pool.Count > 0) {
                goToFill = pool.Pop();
                // ResetBasicDataOnStart's OnEnable puts a reused object back at its parent's origin.
                goToFill.SetActive(true);
            }
            else {
                goToFill = Instantiate(prefab);
            }
            return true;
        }

        internal void RemovePF(GameObject goToRemove) {
            goToRemove.SetActive(false);
            pool.Push(goToRemove);
        }
    }
}
