/*
 * Holds room grids grouped by room-type key and returns a random one on request. AddRoomsFromBiome
 * appends to an existing list, or else stores the caller's list object itself.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;

namespace ReadInExtData{
	public class DataFromFile{
		Dictionary<string, List<char[,]>> savedRoomData;
		public DataFromFile(){
			savedRoomData=new Dictionary<string, List<char[,]>>();
		}

		internal void AddRoomsFromBiome(string roomType, List<char[,]> individualRooms)
		{
			if (savedRoomData.ContainsKey(roomType)){
				savedRoomData[roomType].AddRange(individualRooms);
			} else {
				savedRoomData.Add(roomType,individualRooms);
			}
		}

		internal char[,] GetRoom(string roomType)
		{
			if (savedRoomData.ContainsKey(roomType)){
				int count = savedRoomData[roomType].Count();
				// Unity's integer Random.Range excludes its upper bound, so with 3 rooms the index
				// is 0, 1 or 2.
				return savedRoomData[roomType] [UnityEngine.Random.Range(0, count)];
			} else{
				throw new Exception("Error, No such file Name");
			}
		}
	}


}
