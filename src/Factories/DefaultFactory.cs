/*
 * Makes objects from a char key by instantiating the prefab mapped to it in charToBlocks, and
 * destroys them on removal. The lookup is only filled in Start.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Factories {
    public class DefaultFactory : MonoBehaviour {
        public List<PlacableBlock> charToBlocks;
        public Dictionary<char, GameObject> charToBlocksDict = new Dictionary<char, GameObject>();
        void Start() {
            charToBlocksDict = charToBlocks.ToDictionary();
        }

        internal bool RequestPF(char id, out GameObject goToFill) {
                try { 
                // An unknown id makes the indexer throw a KeyNotFoundException. The catch logs the
                // id and leaves goToFill null, so RequestPF returns false.
                goToFill = Instantiate(charToBlocksDict[id]);
            }
            catch {
                goToFill = null;
                Debug.LogError(id);
            }
            // Reports failure when nothing was made.
            return goToFill != null;
        }

        internal void RemovePF(char id, GameObject goToRemove) {
            Destroy(goToRemove);
            goToRemove = null;
        }
    }
}
