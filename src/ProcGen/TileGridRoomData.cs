/*
 * Turns one 8-row by 10-column character layout into spawned blocks and tracks its four
 * neighbouring rooms on the grid. SetTopLeft links rooms in both directions. GenerateWith places
 * every block in a single call. GenerateWithCoroutine places them column by column, waiting two
 * frames after each cell that matched a key. Both set doneGenerating at the end. A '8' cell only
 * spawns something in the first path room (as '9') or the last room (as '8'), and is skipped in
 * every other room.
 */
using System.Collections;
using System.Collections.Generic;
using ExtraGenerationExtensions;
using Factories;
using ReadInExtData;
using Utilities;

using UnityEngine;

namespace ProcGen {
	public class TileGridRoomData : BasicRoomData {
		protected char[,] tiles;
		public bool lastRoom;
		public bool partOfPath;
		public bool generated;
		public bool doneGenerating;

		/// <summary>
		/// SetTopLeft fills slots 0 and 3 here and slots 2 and 1 on the neighbours; slots stay null
		/// at the grid edge.
		/// </summary>
		[HideInInspector] public TileGridRoomData[] others = new TileGridRoomData[4];// up right down left
		public RoomTypes roomtype;
		/// <summary>
		/// Stays -1 off the path; 0 marks the first path room, which spawns a '9' block in place of
		/// its '8' cells.
		/// </summary>
		public int numOnPath = -1;

		public TileGridRoomData() {
			roomtype = RoomTypes.NotInPath;
		}

		public enum RoomTypes {
			NotInPath,
			LeftRight,
			LeftRightDown,
			LeftRightUp
		}

		public void SetAttatchedRoom(int index, TileGridRoomData other) {
			others[index] = other;
		}

		/// <summary>
		/// Called as rooms are created in row-major order, so the room above and the room to the
		/// left already exist and each link is made from both sides at once.
		/// </summary>
		public void SetTopLeft(TileGridRoomData top, TileGridRoomData left) {
			others[0] = top;
			if (top != null) {
				top.SetAttatchedRoom(2, this);
			}

			others[3] = left;
			if (left != null) {
				left.SetAttatchedRoom(1, this);
			}
		}

		internal void GenerateWith(char[,] roomStuff, Dictionary<char, GameObject> blocksToPlace, float distMulti) {
			endPos.position = new Vector3(10, -7, 0) * distMulti + this.transform.position;
			for (int row = 0; row < 8; row++) {
				for (int col = 0; col < 10; col++) {
					// The first path room and the last room are the only ones whose '8' cells
					// place a block.
					if ((roomStuff[row, col] == '8' && numOnPath == 0) || (roomStuff[row, col] == '8' && lastRoom)) {
						GameObject next;
						// The dictionary is only checked for the key; the object itself comes from
						// the factory, and nothing is placed when the request returns false.
						if (blocksToPlace.ContainsKey(numOnPath == 0 ? '9' : '8') && FactoryManager.factoryManager.RequestPF(numOnPath == 0 ? '9' : '8', out next)) {
							// Column maps to x and row runs downward; with distMulti 1, row 2 col
							// 3 lands at (3, -2, 0) from the room's origin.
							next.transform.position = new Vector3(col, -1 * row, 0) * distMulti + this.transform.position;
							next.transform.parent = this.transform;
						}
					}
					else if (roomStuff[row, col] != '8') {
						GameObject next;
						if (blocksToPlace.ContainsKey(roomStuff[row, col]) && FactoryManager.factoryManager.RequestPF(roomStuff[row, col], out next)) {
							next.transform.position = new Vector3(col, -1 * row, 0) * distMulti + this.transform.position;
							next.transform.parent = this.transform;
						}
					}
				}
			}
			doneGenerating = true;
		}

		internal IEnumerator GenerateWithCoroutine(char[,] roomStuff, Dictionary<char, GameObject> blocksToPlace, float distMulti = 1) {
			doneGenerating = false;
			endPos.position = new Vector3(10, -7, 0) * distMulti + this.transform.position;

			bool somethingGenerated = false;
			// Columns form the outer loop, so the room fills left to right one column at a time.
			for (int col = 0; col < 10; col++) {
				for (int row = 0; row < 8; row++) {
					somethingGenerated = false;
					if ((roomStuff[row, col] == '8' && numOnPath == 0) || (roomStuff[row, col] == '8' && lastRoom)) {
						if (blocksToPlace.ContainsKey(numOnPath == 0 ? '9' : '8')) {
							GameObject go;
							if (FactoryManager.factoryManager.RequestPF(numOnPath == 0 ? '9' : '8', out go)) {
								go.transform.position = new Vector3(col, -1 * row, 0) * distMulti + this.transform.position;
								go.transform.parent = this.transform;
							}
							// Set whenever the key exists, even if the factory request failed, so
							// the two-frame wait still happens.
							somethingGenerated = true;
						}
					}
					else if (roomStuff[row, col] != '8') {
						if (blocksToPlace.ContainsKey(roomStuff[row, col])) {
							GameObject go;
							if (FactoryManager.factoryManager.RequestPF(roomStuff[row, col], out go)) {
								go.transform.position = new Vector3(col, -1 * row, 0) * distMulti + this.transform.position;
								go.transform.parent = this.transform;
							}
							somethingGenerated = true;
						}
					}
					// Two frames pass per placed cell; cells with no matching key cost no frame.
					if (somethingGenerated) {
						yield return null;
						yield return null;
					}
				}
			}
			doneGenerating = true;
		}
	}
}
