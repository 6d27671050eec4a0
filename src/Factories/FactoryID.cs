/*
 * Records which factory id produced an object, so it can be routed back for removal.
 */
using UnityEngine;
using Utilities;
namespace Factories {
    public class FactoryID : MonoBehaviour {
        public char factId;
    }
}
