/*
 * Builds a single room on its own, outside any grid, using the biome layout named by biomeName and
 * its roomtype. Start takes the biome reader from the object tagged GameController, builds the
 * char-to-prefab dictionary, copies the layout and fills the room, either at once or through the
 * coroutine. Setting recreate in the inspector makes Update clear the room's children and build it
 * again.
 */
using System;
using System.Collections.Generic;
using ExtraGenerationExtensions;
using ReadInExtData;
using Utilities;

using UnityEngine;

namespace ProcGen {
	public class TileSingleRoomData : TileGridRoomData {
		public bool generateOnStart = true;

		public float distMulti = 1;

		protected ReadInBiomeData readInBiomeData;
		public string biomeName = "FILL_IN_BIOME_NAME";

		public List<PlacableBlock> charToBlocks;
		public Dictionary<char, GameObject> charToBlocksDict = new Dictionary<char, GameObject>();
		public bool genreateWithCoroutine;
		protected int widthOfRoom = 10;
		protected int heightOfRoom = 8;

		public bool recreate;

		public void Start() {
			// Start needs an object tagged GameController that carries a ReadInBiomeData
			// component.
			readInBiomeData = GameObject.FindGameObjectWithTag("GameController").GetComponent<ReadInBiomeData>();

			if (generateOnStart) {
				charToBlocksDict = charToBlocks.ToDictionary();
				char[,] roomStuff = GetRoomOfType(this.roomtype);
				roomStuff = ApplyRoomChanges(roomStuff);

				if (genreateWithCoroutine) {
					StartCoroutine(GenerateWithCoroutine(roomStuff, charToBlocksDict, distMulti));
				}
				else {
					GenerateWith(roomStuff, charToBlocksDict, distMulti);
				}
			}
		}

		public void Update() {
			if (recreate) {
				// The delegate sets recreate back to true, so when it runs the room is rebuilt
				// again on a later Update.
				Utilites.utilites.StartCooldownRT(0.5f, delegate { recreate = true; });
				recreate = false;
				List<GameObject> children = new List<GameObject>();
				foreach (Transform child in transform) {
					children.Add(child.gameObject);
				}
				// The children are gathered into a list first and then destroyed.
				children.ForEach(child => Destroy(child));

				// A capsule primitive becomes the new endPos transform, which GenerateWith then
				// moves to offset (10, -7) from the room's origin.
				GameObject go = GameObject.CreatePrimitive(PrimitiveType.Capsule);
				go.transform.parent = this.transform;
				endPos = go.transform;

				charToBlocksDict = charToBlocks.ToDictionary();
				char[,] roomStuff = GetRoomOfType(this.roomtype);
				roomStuff = ApplyRoomChanges(roomStuff);

				if (genreateWithCoroutine) {
					StartCoroutine(GenerateWithCoroutine(roomStuff, charToBlocksDict, distMulti));
				}
				else {
					GenerateWith(roomStuff, charToBlocksDict, distMulti);
				}
			}
		}

		public char[,] GetRoomOfType(RoomTypes type) {
			char[,] stuffInRoom = readInBiomeData.GetRoom(biomeName, type.ToString());
			// A copy is returned so that later changes to the layout do not touch the array held
			// by the biome reader.
			return stuffInRoom.Clone() as char[,];
		}

		public char[,] ApplyRoomChanges(char[,] symbols) {
			if (UnityEngine.Random.Range(0, 2) == 0) {
			}
			return symbols;
		}
	}
}
