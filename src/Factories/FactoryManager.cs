/*
 * Routes object creation and removal by a char id: ids found in charToFactDict go to their
 * GeneralFactory, and every other id goes to defaultFactory. A static instance set in Awake lets
 * other scripts reach it, and the dictionary is built in Start. Objects that come from a
 * GeneralFactory are stamped with a FactoryID, so that RemovePF(GameObject) can find their factory
 * later.
 */
using System.Collections.Generic;
using UnityEngine;

using Utilities;

namespace Factories {
    public class FactoryManager : MonoBehaviour {
        public static FactoryManager factoryManager;
        public DefaultFactory defaultFactory;
        public List<IDedFactory> charToFact;
        public Dictionary<char, GeneralFactory> charToFactDict = new Dictionary<char, GeneralFactory>();

        // Use this for initialization
        void Awake() {
            factoryManager = this;
        }

        // Use this for initialization
        void Start() {
            charToFactDict = charToFact.ToDictionary();
        }

        public bool RequestPF(char id, out GameObject goToFill) {
            if (charToFactDict.ContainsKey(id)) {
                if (charToFactDict[id].RequestPF(out goToFill)) {
                    // If the object already has a FactoryID it is reused, so no second one is
                    // added.
                    goToFill.GetOrAddComponent<FactoryID>().factId = id;
                    return true;
                }
                return false;
            }
            return defaultFactory.RequestPF(id, out goToFill);
        }

        public void RemovePF(char id, GameObject goToRemove) {
            if (charToFactDict.ContainsKey(id)) {
                charToFactDict[id].RemovePF(goToRemove);
            }
            else {
                defaultFactory.RemovePF(id, goToRemove);
            }
        }

        public bool RemovePF(GameObject goToRemove) {
            FactoryID factID = goToRemove.GetComponent<FactoryID>();
            // Default-factory objects are not stamped here, so unless their prefab carries a
            // FactoryID they end up in this branch and are left alone.
            if (factID == null) {
                return false;
            }
            char id = factID.factId;
            if (charToFactDict.ContainsKey(id)) {
                charToFactDict[id].RemovePF(goToRemove);
                return true;
            }
            defaultFactory.RemovePF(id, goToRemove);
            return true;
        }
    }
}
