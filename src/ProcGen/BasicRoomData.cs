using UnityEngine;

namespace ProcGen {
	/// <summary>
	/// A room or level in a chain: its id, the one before it, the generator that laid it, and the
	/// marker where it ends.
	/// </summary>
	public class BasicRoomData : MonoBehaviour {
		public int id;
		public BasicRoomData previousRoom;
		public ContinuousRooms roomGenerator;
		public Transform endPos;

		public void Awake() {
			// Without a set end marker a child stands in for it, so GenerateWith can place it.
			if (endPos == null) {
				endPos = new GameObject("endPos").transform;
				endPos.parent = this.transform;
			}
		}

		internal virtual void CreateRoom(int id, BasicRoomData previousRoom, ContinuousRooms roomGenerator) {
			this.id = id;
			this.previousRoom = previousRoom;
			this.roomGenerator = roomGenerator;
		}
	}
}
