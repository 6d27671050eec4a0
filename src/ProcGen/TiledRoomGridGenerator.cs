/*
 * Builds a mapRoomsWide by mapRoomsTall grid of rooms, lays a path through it row by row, and
 * fills every room from the biome layouts named by areaName. CreateRoom creates the child room
 * objects and links their neighbours, then calls CreateSuccessPathByRow and stores the result in
 * toSeeInUnity. It then generates contents either with a coroutine spread over frames or with a
 * recursive walk from room (0, 0). The path's bottom entrance comes from the previous generator's
 * lastWPos, and the top exit is written back to lastWPos for the next one. This lets areas chain
 * together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ExtraGenerationExtensions;
using ReadInExtData;
using Utilities;

using UnityEngine;

using Random = UnityEngine.Random;

namespace ProcGen {
	public class TiledRoomGridGenerator : BasicRoomData {
		/// <summary>
		/// Both sizes read readInBiomeData, so they can only be used after CreateRoom or
		/// GetRoomOfType has fetched it.
		/// </summary>
		protected int widthOfRoom { get { return readInBiomeData.widthOfRoom; } }
		protected int heightOfRoom { get { return readInBiomeData.heightOfRoom; } }
		public int numRoomsInPath { get { return toSeeInUnity.numRoomsInPath; } set { toSeeInUnity.numRoomsInPath = value; } }
		public TileGridRoomData[] roomDataInOrderOfPath {
			get { return toSeeInUnity.roomDataInOrderOfPath; }
			// Also rebuilds roomGOInOrderOfPath, so every entry of the assigned array must be a
			// live room.
			set {
				toSeeInUnity.roomDataInOrderOfPath = value;
				toSeeInUnity.roomGOInOrderOfPath = new GameObject[roomDataInOrderOfPath.Length];
				for (int i = 0; i < roomDataInOrderOfPath.Length; i++) {
					toSeeInUnity.roomGOInOrderOfPath[i] = roomDataInOrderOfPath[i].gameObject;
				}
			}
		}
		public Sprite areaSprite;

		public List<PlacableBlock> blocksToUse = new List<PlacableBlock>();
		public Dictionary<char, GameObject> blocksToUseDict = new Dictionary<char, GameObject>();
		public string areaName = "Jungle";

		[Tooltip("How many rooms there horizontally")]
		public int mapRoomsWide = 4;
		[Tooltip("How many rooms there vertically")]
		public int mapRoomsTall = 4;

		[Tooltip("The horizontal coordinate of the first room")]
		public int startingWPos = 0;
		/// <summary>
		/// Overwritten by CreateSuccessPathByRow with the top row's exit column.
		/// </summary>
		[Tooltip("The horizontal coordinate of the last room")]
		public int lastWPos = -1;

		[Tooltip("Use Coroutinues to spread out the performance hit")]
		public bool loadUsingCoroutine = true;

		public bool recreateNow;
		public TileGridRoomData[,] myRooms;

		protected ReadInBiomeData readInBiomeData;

		public void Start() {
			GameManager.gameManager.NewAreaData(areaSprite);
		}

		public virtual void Update() {
			if (recreateNow) {
				recreateNow = false;
				RecreateWorld();
			}
		}

		public void RecreateWorld() {
			DestroyWorld();
			// Reuses the inherited id, previousRoom and roomGenerator values.
			CreateRoom(id, previousRoom, roomGenerator);
		}

		public void DestroyWorld() {
			if (myRooms != null) {
				DestroyWorld(myRooms);
			}
		}

		public void DestroyWorld(TileGridRoomData[,] rooms) {
			Debug.Log("DestroyWorld");
			for (int width = 0; width < rooms.GetLength(0); width++) {
				for (int tall = 0; tall < rooms.GetLength(1); tall++) {
					// Indexes with the size the rooms were built with, so changing mapRoomsWide or
					// mapRoomsTall before a recreate still destroys every old room.
					Destroy(rooms[width, tall].gameObject);
				}
			}
		}

		/// <summary>
		/// Serializable so the path length and path rooms show in the inspector.
		/// </summary>
		public ToSeeInUnity toSeeInUnity;
		[Serializable]
		public class ToSeeInUnity {
			public int numRoomsInPath;
			public TileGridRoomData[] roomDataInOrderOfPath;
			public GameObject[] roomGOInOrderOfPath;
		}

		internal override void CreateRoom(int id, BasicRoomData previousRoom, ContinuousRooms roomGenerator) {
			// Rebuilt on each creation, so edits to blocksToUse take effect on a recreate.
			blocksToUseDict = blocksToUse.ToDictionary();

			base.CreateRoom(id, previousRoom, roomGenerator);
			if (readInBiomeData == null) {
				readInBiomeData = GameManager.gameManager.GetComponent<ReadInBiomeData>();
			}
			GameObject goEnd = new GameObject("goForEnd");
			goEnd.transform.parent = this.transform;
			// Sits at the grid's bottom-left; with 4 rooms tall and rooms 8 high it is at local y
			// -32.
			goEnd.transform.localPosition = new Vector3(0, mapRoomsTall * -heightOfRoom, 0);
			endPos = goEnd.transform;

			// The previous room must be a TiledRoomGridGenerator, or the cast throws.
			startingWPos = (previousRoom != null ? ((TiledRoomGridGenerator)previousRoom).lastWPos : 0);
			// Indexed [column, row], with row 0 at the top.
			TileGridRoomData[,] rooms = new TileGridRoomData[mapRoomsWide, mapRoomsTall];
			for (int tall = 0; tall < mapRoomsTall; tall++) {
				for (int width = 0; width < mapRoomsWide; width++) {
					GameObject next = new GameObject();
					next.name = width + ", " + tall;
					next.transform.parent = this.transform;
					// With 10 by 8 rooms, column 2 of row 1 sits at local (20, -8, 0).
					next.transform.localPosition = new Vector3(width * widthOfRoom, tall * -heightOfRoom, 0);
					next.transform.localScale = new Vector3(1, 1, 1);
					rooms[width, tall] = next.AddComponent<TileGridRoomData>();
					rooms[width, tall].SetTopLeft(tall - 1 >= 0 ? rooms[width, tall - 1] : null, width - 1 >= 0 ? rooms[width - 1, tall] : null);
				}
			}

			int numInPath;
			TileGridRoomData[] roomsInPath;
			CreateSuccessPathByRow(rooms, out numInPath, out roomsInPath);
			numRoomsInPath = numInPath;
			roomDataInOrderOfPath = roomsInPath;
			myRooms = rooms;

			if (loadUsingCoroutine) {
				// The coroutine fills one room per frame in row order; the other branch recurses
				// through neighbour links from the top-left room.
				StartCoroutine(GenerateRoomsContentsCoroutinue(numRoomsInPath));
			}
			else {
				GenerateRoomsContents(myRooms[0, 0], numRoomsInPath);
			}
		}

		/// <summary>
		/// Walks rows top to bottom and columns left to right, starting each room's own coroutine
		/// and waiting one frame, so rooms fill in overlapping fashion.
		/// </summary>
		public IEnumerator GenerateRoomsContentsCoroutinue(int numInPath) {
			// Works out the world spacing per tile from the first two rooms in row 0, so the map
			// needs at least 2 columns. Room 1 lies to the right of room 0, so the spacing is
			// positive and each room's cells land inside it, rows running downward.
			float distMulti = (myRooms[1, 0].transform.position.x - myRooms[0, 0].transform.position.x) / widthOfRoom;
			for (int j = 0; j < myRooms.GetLength(1); j++) {
				for (int i = 0; i < myRooms.GetLength(0); i++) {
					TileGridRoomData startRoom = myRooms[i, j];
					// Rooms off the path always get the NotInPath layout, whatever roomtype they
					// hold.
					char[,] roomStuff = GetRoomOfType(startRoom.partOfPath ? startRoom.roomtype : TileGridRoomData.RoomTypes.NotInPath);
					roomStuff = ApplyRoomChanges(startRoom, roomStuff, numInPath);

					StartCoroutine(startRoom.GenerateWithCoroutine(roomStuff, blocksToUseDict, distMulti));
					yield return null;
				}
			}
		}

		/// <summary>
		/// Depth-first walk: a room is marked generated before it recurses, so no room is visited
		/// twice. Its unvisited neighbours are filled before the room itself, and the recursion can
		/// go as deep as the number of rooms.
		/// </summary>
		public void GenerateRoomsContents(TileGridRoomData startRoom, int numInPath) {
			float distMulti = (myRooms[1, 0].transform.position.x - myRooms[0, 0].transform.position.x) / widthOfRoom;

			startRoom.generated = true;
			TileGridRoomData[] rooms = startRoom.others;
			for (int i = 0; i < rooms.Length; i++) {
				if (rooms[i] != null && !rooms[i].generated) {
					GenerateRoomsContents(rooms[i], numInPath);
				}
			}

			char[,] roomStuff = GetRoomOfType(startRoom.partOfPath ? startRoom.roomtype : TileGridRoomData.RoomTypes.NotInPath);
			roomStuff = ApplyRoomChanges(startRoom, roomStuff, numInPath);
			startRoom.GenerateWith(roomStuff, blocksToUseDict, distMulti);
		}

		/// <summary>
		/// Builds a row of new rooms: cells strictly between entry and exit are LeftRight, the
		/// entry is LeftRightDown and the exit LeftRightUp. When entry equals exit, the exit type
		/// wins. roomsAdded is end - start, so entry 1 and exit 3 give 2.
		/// </summary>
		public TileGridRoomData[] CreateRow(int enterColumn, out int roomsAdded) {
			int roomWToLeave = Random.Range(0, mapRoomsWide);
			TileGridRoomData[] rooms = new TileGridRoomData[mapRoomsWide];
			int start = Mathf.Min(enterColumn, roomWToLeave);
			int end = Mathf.Max(enterColumn, roomWToLeave);
			for (int i = 0; i < mapRoomsWide; i++) {
				rooms[i] = new TileGridRoomData();
				rooms[i].roomtype = TileGridRoomData.RoomTypes.NotInPath;
				if (i > start && i < end) {
					rooms[i].roomtype = TileGridRoomData.RoomTypes.LeftRight;
				}
			}
			rooms[enterColumn].roomtype = TileGridRoomData.RoomTypes.LeftRightDown;
			rooms[roomWToLeave].roomtype = TileGridRoomData.RoomTypes.LeftRightUp;
			roomsAdded = end - start;
			return rooms;
		}

		public char[,] GetRoomOfType(TileGridRoomData.RoomTypes type) {
			if (readInBiomeData == null) {
				readInBiomeData = GameManager.gameManager.GetComponent<ReadInBiomeData>();
			}
			char[,] stuffInRoom = readInBiomeData.GetRoom(areaName, type.ToString());
			// The copy keeps the later flip from changing the biome reader's stored layout.
			return stuffInRoom.Clone() as char[,];
		}

		/// <summary>
		/// Half the time the layout is passed through FlipVertical; rmData and numInPath do not
		/// affect the result.
		/// </summary>
		public char[,] ApplyRoomChanges(TileGridRoomData rmData, char[,] symbols, int numInPath) {
			if (UnityEngine.Random.Range(0, 2) == 0) {
				symbols = symbols.FlipVertical();
			}
			return symbols;
		}

		/// <summary>
		/// Lays the path from the bottom row up, calling CreateRow with row index mapRoomsTall - 1
		/// - i. Each row's exit column becomes the next row's entrance, and numInPath counts rooms
		/// added so far, so numOnPath runs without gaps. With 4 rows, rows 3, 2, 1 and 0 are filled
		/// in that order. A negative startingWPos is treated as column 0.
		/// </summary>
		public virtual void CreateSuccessPathByRow(TileGridRoomData[,] rooms, out int numInPath, out TileGridRoomData[] roomsInPathData) {
			List<TileGridRoomData> roomsInPath = new List<TileGridRoomData>();
			numInPath = 0;
			int entraceColumn = startingWPos >= 0 ? startingWPos : 0;
			for (int i = 0; i < mapRoomsTall; i++) {
				int added;
				CreateRow(rooms, roomsInPath, numInPath, mapRoomsTall - 1 - i, entraceColumn, out added, out entraceColumn);
				numInPath += added;
			}
			// Read by the next generator's CreateRoom as its startingWPos.
			lastWPos = entraceColumn;
			// The top row's exit ends the path and gets the end block.
			roomsInPath[roomsInPath.Count - 1].lastRoom = true;
			roomsInPathData = roomsInPath.ToArray();
		}

		/// <summary>
		/// Random walk from a random column of the top row, where pos[0] is the row and pos[1] the
		/// column. Each try moves left or right with equal odds and drops a row when blocked by the
		/// edge. A room already on the path is refused, and so is a drop from a room that is not
		/// LeftRight, in which case the position is restored. The first room keeps NotInPath, so
		/// the walk must step sideways before it can drop.
		/// </summary>
		public virtual void CreateSuccessPathByExploration(TileGridRoomData[,] rooms, out int numInPath, out TileGridRoomData[] roomsInPathData) {
			List<TileGridRoomData> roomsInPath = new List<TileGridRoomData>();
			int[] pos = new int[2] { 0, UnityEngine.Random.Range(0, mapRoomsWide) };
			numInPath = 0;
			rooms[pos[1], pos[0]].numOnPath = numInPath++;
			rooms[pos[1], pos[0]].partOfPath = true;
			roomsInPath.Add(rooms[pos[1], pos[0]]);
			int numTries = 0;
			while (true) {
				// After more than 200 tries the walk stops with the partial path and no room
				// marked lastRoom.
				if (numTries++ > 200) {
					roomsInPathData = roomsInPath.ToArray();
					return;
				}

				bool movedDowm = false;
				TileGridRoomData current = rooms[pos[1], pos[0]];
				int[] oldPos = new int[2] { pos[0], pos[1] };
				int decision = UnityEngine.Random.Range(1, 5);
				if (decision == 1 || decision == 2) {
					if (pos[1] == 0) { // drop down one level
						pos[0] += 1; // go down
						movedDowm = true;
					}
					else {
						pos[1] -= 1; // go left
					}
				}
				else if (decision == 3 || decision == 4) {
					if (pos[1] == mapRoomsWide - 1) { // drop down one level
						pos[0] += 1; // go down
						movedDowm = true;
					}
					else {
						pos[1] += 1;
					}
				}
				else {
					pos[0] += 1; // go down
					movedDowm = true;
				}

				// Dropping below the bottom row ends the walk before the neighbour lookup, so the
				// index stays in range.
				if (movedDowm && pos[0] == mapRoomsTall) {
					current.lastRoom = true;
					roomsInPathData = roomsInPath.ToArray();
					return;
				}
				TileGridRoomData newRm = rooms[pos[1], pos[0]];
				if (newRm.partOfPath || (movedDowm && current.roomtype != TileGridRoomData.RoomTypes.LeftRight)) {
					pos[0] = oldPos[0];
					pos[1] = oldPos[1];
				}
				else {
					roomsInPath.Add(newRm);
					newRm.partOfPath = true;
					newRm.numOnPath = numInPath++;
					if (movedDowm) {
						current.roomtype = TileGridRoomData.RoomTypes.LeftRightDown;
						newRm.roomtype = TileGridRoomData.RoomTypes.LeftRightUp;
					}
					else {
						// A sideways step opens both sides, which lets the walk drop from it later.
						newRm.roomtype = TileGridRoomData.RoomTypes.LeftRight;
					}
				}
			}
		}

		/// <summary>
		/// Fills one row, XPos, from enterColumn to a random exit column that differs from it,
		/// which needs mapRoomsWide of at least 2. Rooms are added to the path list in walking
		/// order.
		/// </summary>
		public void CreateRow(TileGridRoomData[,] rooms, List<TileGridRoomData> roomsInPathData, int numInPath, int XPos, int enterColumn, out int roomsAdded, out int lastRoomW) {
			int roomWToLeave = Random.Range(0, mapRoomsWide);
			while (roomWToLeave == enterColumn) {
				roomWToLeave = Random.Range(0, mapRoomsWide);
			}
			TileGridRoomData[] roomsToLeaveUntouchedWhenChceckingSuccessPath = new TileGridRoomData[mapRoomsWide];
			int start = Mathf.Min(enterColumn, roomWToLeave);
			int end = Mathf.Max(enterColumn, roomWToLeave);
			// Resets the whole row's roomtype before the path cells are marked.
			for (int i = 0; i < mapRoomsWide; i++) { // reset rooms to not being in success path
				roomsToLeaveUntouchedWhenChceckingSuccessPath[i] = rooms[i, XPos];
				roomsToLeaveUntouchedWhenChceckingSuccessPath[i].roomtype = TileGridRoomData.RoomTypes.NotInPath;
			}

			// Example: entry 3 and exit 1 give start 1, dir -1 and 3 rooms, visiting columns 3, 2
			// and 1 with numOnPath numInPath to numInPath + 2.
			int dir = (start == enterColumn) ? 1 : -1;
			roomsAdded = end - start + 1;
			int curCol = enterColumn;
			for (int i = 0; i < roomsAdded; i++) {
				TileGridRoomData roomData = rooms[curCol, XPos];
				roomData.roomtype = TileGridRoomData.RoomTypes.LeftRight;
				roomData.partOfPath = true;
				roomData.numOnPath = numInPath + i;
				roomsInPathData.Add(roomData);
				curCol += dir;
			}

			// Set after the loop so the two end cells override LeftRight: the exit opens upward to
			// the next row and the entry opens down to the row it came from.
			roomsToLeaveUntouchedWhenChceckingSuccessPath[roomWToLeave].roomtype = TileGridRoomData.RoomTypes.LeftRightUp;
			roomsToLeaveUntouchedWhenChceckingSuccessPath[enterColumn].roomtype = TileGridRoomData.RoomTypes.LeftRightDown;
			lastRoomW = roomWToLeave;
		}
	}
}
