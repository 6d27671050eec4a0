using UnityEngine;

namespace Factories {
    /// <summary>
    /// Returns prefab roots entering this trigger to their factory.
    /// </summary>
    public class CollectPFs : MonoBehaviour {

        // Use this for initialization
        void Start() {

        }

        // Update is called once per frame
        void Update() {

        }

        private void OnTriggerEnter2D(Collider2D other) {
           // Only colliders carrying PrefabRoot are recycled.
           PrefabRoot pr = other.gameObject.GetComponent<PrefabRoot>();
            if(pr!=null)
                FactoryManager.factoryManager.RemovePF(pr.rootOfThePF);
        }
    }
}
