using System.Collections.Generic;
using UnityEngine;

namespace ProcGen {
	/// <summary>
	/// Lays levels end to end: the first at Start, then the next at the newest level's endPos each
	/// time the followed transform passes below it.
	/// </summary>
	public class ContinuousRooms : MonoBehaviour {
		public GameObject[] levelPrefabs;
		[Tooltip("Which level prefabs can be laid; UnlockableManager switches them by index")]
		public bool[] prefabOn;
		public Transform follow;
		public BasicRoomData newestLevel;
		private int nextId;

		public void Start() {
			LayLevel(transform.position);
		}

		public void Update() {
			if (follow.position.y < newestLevel.endPos.position.y) {
				LayLevel(newestLevel.endPos.position);
			}
		}

		/// <summary>
		/// Builds a random switched-on prefab at pos, chained to the newest level so its path
		/// starts where that one left off.
		/// </summary>
		private void LayLevel(Vector3 pos) {
			List<GameObject> onPrefabs = new List<GameObject>();
			for (int i = 0; i < levelPrefabs.Length; i++) {
				if (prefabOn[i]) {
					onPrefabs.Add(levelPrefabs[i]);
				}
			}
			GameObject level = Instantiate(onPrefabs[Random.Range(0, onPrefabs.Count)], pos, Quaternion.identity);
			BasicRoomData previousLevel = newestLevel;
			newestLevel = level.GetComponent<BasicRoomData>();
			newestLevel.CreateRoom(nextId++, previousLevel, this);
		}
	}
}
