/*
 * Loads room grids for an area from text data and caches one DataFromFile per area name. GetRoom
 * loads an area on its first request, then passes the call on for a random pick of that room type.
 * Each room takes heightOfRoom+1 lines in a file: a skipped first line, then heightOfRoom rows, of
 * which the first widthOfRoom characters are kept.
 */
using System.Collections.Generic;
using UnityEngine; 
using System;
using System.Linq;
using System.IO;
namespace ReadInExtData{
	public class ReadInBiomeData : MonoBehaviour {
		public string areaName="Jungle";
		/// <summary>
		/// An area key is added only after that area's whole load finishes, so its presence means
		/// the area is loaded.
		/// </summary>
		protected Dictionary<string, DataFromFile> savedRoomData=new Dictionary<string, DataFromFile>();
		public int widthOfRoom = 10;
		public int heightOfRoom = 8;
		public static string dataLoc = "Data";
		void Start () {
		}

		internal char[,] GetRoom(string roomType){
			if (savedRoomData.ContainsKey (areaName) == false) {
				ReadInRoomsFromFileResources (areaName);
				Debug.Log ("GetRoom New: " + areaName);
			} 
			return savedRoomData [areaName].GetRoom (roomType);
		}

		//Area and roomType
		internal char[,] GetRoom(string area,string roomType){
			// With no area given, the default area is loaded only when the cache is empty; any
			// already-cached area may then be chosen.
			if (area == null) {
				if (savedRoomData.Count == 0) {
					ReadInRoomsFromFileResources (areaName);
				}
				List<DataFromFile> areaList = savedRoomData.Values.ToList ();
				return areaList [UnityEngine.Random.Range (0, savedRoomData.Count)].GetRoom (roomType);
			}
			if (savedRoomData.ContainsKey (area) == false) {
				ReadInRoomsFromFileResources (area);
			} 
			return savedRoomData [area].GetRoom (roomType);
		}

		private void ReadInRoomsFromFile(string area){
			DirectoryInfo dirInfo;

			if (area == null || area == string.Empty) {
				// A null or empty area picks a random subdirectory, whose name then becomes the
				// cache key.
				DirectoryInfo[] subdir = new DirectoryInfo (dataLoc+"/Areas").GetDirectories();
				//Get an area at random
				dirInfo = subdir [UnityEngine.Random.Range (0, subdir.Length)];
				area = dirInfo.Name;
			}
			 else {
				dirInfo = new DirectoryInfo (dataLoc + "/Areas/" + area) ;
			}
			DataFromFile df=new DataFromFile();

			// Each file, nested ones included, becomes one room-type key named by its file name.
			FileInfo[] info = dirInfo.GetFiles ("*", SearchOption.AllDirectories);
			foreach (FileInfo fileInfo in info) {
				string[] file =File.ReadAllLines (fileInfo.FullName);
				List<char[,]> indivData = new List<char[,]> ();
				for (int i = 0; (i*(heightOfRoom+1)) < file.Length; i++) {
					char[,] data = new char[heightOfRoom, widthOfRoom];
					for (int y = 0; y < heightOfRoom; y++) {
						char[] line = file [(i * (heightOfRoom+1)) + y + 1].ToCharArray ();
						for (int x = 0; x < widthOfRoom; x++) {
							data [y, x] = line [x];
						}
					}
					indivData.Add (data);
				} 
				df.AddRoomsFromBiome (fileInfo.Name, indivData);
			}
				savedRoomData.Add (area,df);
		}

		private void ReadInRoomsFromFileResources(string biomeName){

			string prefix = dataLoc + "/Areas/" + biomeName;
			DataFromFile df=new DataFromFile();
			// Every room type value is loaded, so this area's cache holds each type.
			for (int j = 0; j < Enum.GetValues (typeof (ProcGen.TileGridRoomData.RoomTypes)).Length; j++) {
				ProcGen.TileGridRoomData.RoomTypes roomType = (ProcGen.TileGridRoomData.RoomTypes)j;
				string rmTyp = roomType.ToString ();
				// The enum name up to the first dot names both the asset and the room-type key.
				string[] assetName = rmTyp.Split ('.');
				TextAsset ta = Resources.Load<TextAsset> (prefix + "/" + assetName [0]);
				string[] inttext = ta.text.Split ('\n');
				List<char[,]> indivData = new List<char[,]> ();
				// Block i is read only if its last row, at line i*(h+1)+h, exists; with h=8 and 18
				// lines, blocks 0 and 1 qualify but 2 does not.
				for (int i = 0; (i * (heightOfRoom + 1)) + heightOfRoom < inttext.Length; i++) {
					char[,] data = new char[heightOfRoom, widthOfRoom];
					for (int y = 0; y < heightOfRoom; y++) {
						char[] line = inttext [(i * (heightOfRoom + 1)) + y + 1].ToCharArray ();
						for (int x = 0; x < widthOfRoom; x++) {
							data [y, x] = line [x];
						}
					}
					indivData.Add (data);
				} 
				df.AddRoomsFromBiome (assetName[0], indivData);
		}
		savedRoomData.Add (biomeName,df);
		}
	}


}
