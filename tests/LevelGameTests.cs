/*
 * Builds a jungle level scene in code and checks generated levels, rooms and pooled blocks against
 * the Jungle room text files. Build resets Host and the static game manager. Inside Host.Build it
 * creates the manager, factories, a level generator prefab, continuous rooms, a single room and a
 * start toggle, then runs one frame and stores the newest level. CheckLevel walks a 4x4 room grid
 * row by row and compares each room's placed blocks, read back by Cells, with the file layouts and
 * their mirrors from Layouts. Each test calls Build before it touches the shared fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Factories;
using ProcGen;
using ReadInExtData;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using RT = ProcGen.TileGridRoomData.RoomTypes;

// The level game: tiled levels and factories over the Jungle room files, in a scene built in code.
public class LevelGameTests
{
	/// <summary>
	/// Set by Build and read by the tests; this one sprite instance is given to the generator as
	/// its area sprite and is later expected on the banner's Image.
	/// </summary>
	GameManager gm; FactoryManager fm; ContinuousRooms cr; NewAreaText banner; Transform player; Sprite sprite = new Sprite();
	TiledRoomGridGenerator level; TileSingleRoomData single; ToggleScriptOnGameStart toggle;

	void Build(bool coroutine)
	{
		Host.Reset();
		GameManagerSpacy.gameManager = null;
		Host.Build(() =>
		{
			// Blocks are named by their symbol; '9' is the start block.
			var blocks = "1289".Select(c => new PlacableBlock { key = c, value = Host.MakePrefab(new GameObject(c + "")) }).ToList();
			// Only the '1' wall prefab resets its basic data on start; the factory test relies on
			// this when a recycled wall comes back at its new parent's position.
			blocks[0].value.AddComponent<ResetBasicDataOnStart>();
			GameObject g = new GameObject("GM") { tag = "GameController" };
			gm = g.AddComponent<GameManager>();
			g.AddComponent<ReadInBiomeData>();
			banner = gm.newAreaText = new GameObject("Banner").AddComponent<NewAreaText>();
			banner.gameObject.AddComponent<Image>();
			banner.startX = -500;
			banner.moveLerpMulti = 5;
			fm = new GameObject("Factories").AddComponent<FactoryManager>();
			var walls = fm.gameObject.AddComponent<GeneralFactory>();
			walls.prefab = blocks[0].value;
			// Only '1' is mapped to the GeneralFactory; in the factory test another symbol such as
			// '2' comes back as a fresh '2(Clone)' that RemovePF does not take back.
			fm.charToFact = new List<IDedFactory> { new IDedFactory { key = '1', value = walls } };
			(fm.defaultFactory = fm.gameObject.AddComponent<DefaultFactory>()).charToBlocks = blocks;
			var gen = Host.MakePrefab(new GameObject("Level")).AddComponent<TiledRoomGridGenerator>();
			gen.blocksToUse = blocks;
			// True only in the coroutine test, where rooms finish over later frames; the other
			// tests pass false and check the level right after Build's single frame.
			gen.loadUsingCoroutine = coroutine;
			gen.areaSprite = sprite;
			player = new GameObject("Player").transform;
			cr = new GameObject("Rooms").AddComponent<ContinuousRooms>();
			// The same generator prefab fills both slots; the second slot starts off, and the
			// coroutine test expects it to switch on after 30 frames and off again after 300 more.
			cr.levelPrefabs = new[] { gen.gameObject, gen.gameObject };
			cr.prefabOn = new[] { true, false };
			cr.follow = player;
			var um = cr.gameObject.AddComponent<UnlockableManager>();
			um.continuousRooms = cr;
			um.onOffFroRooms = new[] { new Vector3(1, 0.5f, 1f) };
			single = new GameObject("Single").AddComponent<TileSingleRoomData>();
			single.biomeName = "Jungle";
			single.roomtype = RT.LeftRight;
			single.charToBlocks = blocks;
			// StartGame is expected to disable the UnlockableManager through this toggle.
			toggle = new GameObject("Toggle").AddComponent<ToggleScriptOnGameStart>();
			toggle.otherScript = um;
		});
		// One frame lets the rooms create their first level before newestLevel is read.
		Host.Frame();
		level = (TiledRoomGridGenerator)cr.newestLevel;
	}

	// A room's blocks read back as its layout: the symbol at each cell, '0' where nothing stands.
	static string Cells(Transform room)
	{
		// A room is 10 columns by 8 rows, flattened row by row, so a block 3 right of and 2 below
		// the room origin lands at index 2*10+3=23.
		char[] g = new string('0', 80).ToCharArray();
		// Only children named as clones count as blocks; any other child of the room is skipped.
		foreach (Transform b in room)
			if (b.name.EndsWith("(Clone)"))
			{
				// Rows count downward because y falls going down; rounding absorbs small float
				// error in the placed positions.
				int c = Mathf.RoundToInt(b.position.x - room.position.x), r = Mathf.RoundToInt(room.position.y - b.position.y);
				// A block outside the 10x8 area, or a second block in one cell, fails the test
				// instead of overwriting the first.
				Assert.True(c >= 0 && c < 10 && r >= 0 && r < 8 && g[r * 10 + c] == '0', "one block a cell, in the room");
				// Prefabs are named by their symbol, so a clone's first character is that symbol.
				g[r * 10 + c] = b.name[0];
			}
		return new string(g);
	}

	// The file's rooms of a type, each followed by its mirror, the '8' mark as the block placed there.
	static List<string> Layouts(RT type, char mark)
	{
		// Only lines exactly 10 characters long are room rows, and every 8 of them in order make
		// one room.
		var lines = File.ReadAllLines("Resources/Data/Areas/Jungle/" + type + ".txt").Where(l => l.Length == 10).ToList();
		var all = new List<string>();
		// Each room is added unflipped and then with every row reversed, so even indexes hold file
		// layouts and odd indexes their mirrors; '8' cells become the mark, and mark '0' leaves
		// them empty.
		for (int i = 0; i < lines.Count; i += 8)
			foreach (bool flip in new[] { false, true })
				all.Add(string.Concat(lines.Skip(i).Take(8).Select(r => flip ? string.Concat(r.Reverse()) : r)).Replace('8', mark));
		return all;
	}

	/// <summary>
	/// Checks one 4x4 level whose path enters row t=3 at column. Rooms are named ending in their
	/// row index, rows are checked from t=3 to t=0, and numOnPath must count up by one along the
	/// whole path.
	/// </summary>
	void CheckLevel(TiledRoomGridGenerator lv, int column)
	{
		var rooms = lv.myRooms;
		int mirrored = 0, n = 0;
		// Rows from the bottom: entry LeftRightDown where the last row left, exit LeftRightUp in another column.
		for (int t = 3; t >= 0; t--)
		{
			var row = rooms.Cast<TileGridRoomData>().Where(r => r.partOfPath && r.name.EndsWith(" " + t)).OrderBy(r => r.numOnPath).ToList();
			Assert.Same(rooms[column, t], row[0]);
			Assert.Equal(RT.LeftRightDown, row[0].roomtype);
			Assert.Equal(RT.LeftRightUp, row.Last().roomtype);
			Assert.All(row, r => Assert.Equal(n++, r.numOnPath));
			// Rooms sit 10 units apart, so an exit at local x 20 is column 2.
			int exit = (int)row.Last().transform.localPosition.x / 10;
			// A row's path covers every column from entry to exit: entry 0 and exit 2 give 3
			// rooms.
			Assert.Equal(row.Count, Math.Abs(exit - column) + 1);
			// The next row must enter in the column this one left.
			column = exit;
		}
		// After the last row, lastWPos holds the final exit column and numRoomsInPath the path
		// length.
		Assert.Equal(column, lv.lastWPos);
		Assert.Equal(n, lv.numRoomsInPath);
		for (int w = 0; w < 4; w++)
			for (int t = 0; t < 4; t++)
			{
				var r = rooms[w, t];
				// Neighbours are ordered t-1, w+1, t+1, w-1, with null past the grid edge; corner
				// room [0,0] has only its second and third entries set.
				Assert.Equal(new[] { t > 0 ? rooms[w, t - 1] : null, w < 3 ? rooms[w + 1, t] : null, t < 3 ? rooms[w, t + 1] : null, w > 0 ? rooms[w - 1, t] : null }, r.others);
				Assert.Equal(r.partOfPath, r.roomtype != RT.NotInPath);
				// The first path room must hold the '9' start block and the last room an '8'
				// block; anywhere else the '8' cells must stay empty.
				var layouts = Layouts(r.roomtype, r.numOnPath == 0 ? '9' : r.lastRoom ? '8' : '0');
				string cells = Cells(r.transform);
				// An odd index means a mirrored layout, so this counts the mirrored rooms.
				mirrored += layouts.IndexOf(cells) % 2;
				Assert.Contains(cells, layouts);
				// Path rooms stay open on both sides, mirrored or not.
				Assert.True(!r.partOfPath || cells[30] == '0' && cells[39] == '0');
			}
		// Exactly one room is marked last, and it carries the final path number.
		Assert.Equal(n - 1, rooms.Cast<TileGridRoomData>().Single(r => r.lastRoom).numOnPath);
		// At least one of the 16 rooms must be mirrored, and at least one must not.
		Assert.InRange(mirrored, 1, 15);
	}

	/// <summary>
	/// Coroutine loading. The banner starts moving in and the first grid is counted at once, and
	/// the second level slot toggles with time. Moving the player below the finished level makes a
	/// second level.
	/// </summary>
	[Fact]
	public void LevelsLaidEndToEndByCoroutineWithBannerAndUnlocks()
	{
		Build(true);
		Assert.True(banner.goToMidX && banner.transform.localPosition.x > -500 && gm.gameStats.grids == 1);
		Assert.Same(sprite, banner.GetComponent<Image>().sprite);
		Assert.False(cr.prefabOn[1]);
		Host.Frames(30);
		Assert.True(cr.prefabOn[1]);
		Host.Frames(300);
		Assert.False(cr.prefabOn[1]);
		Assert.All(level.myRooms.Cast<TileGridRoomData>(), r => Assert.True(r.doneGenerating));
		CheckLevel(level, 0);
		// The first level is 4 rows of 8 units, so y -33 lies below it; the next level is expected
		// directly under it at y -32, entering at the first level's lastWPos.
		player.position = new Vector3(0, -33);
		Host.Frames(300);
		var next = (TiledRoomGridGenerator)cr.newestLevel;
		Assert.True(next.previousRoom == level && next.transform.position == new Vector3(0, -32));
		Assert.Equal(2, gm.gameStats.grids);
		CheckLevel(next, level.lastWPos);
	}

	/// <summary>
	/// Immediate loading. Recreating rebuilds rooms, resizing replaces the whole grid, the single
	/// room regenerates and room data comes from a cache. The path and row helpers follow their
	/// room type rules.
	/// </summary>
	[Fact]
	public void RecursiveFillRecreateSingleRoomStartGameAndOtherPaths()
	{
		Build(false);
		CheckLevel(level, 0);
		var old = level.myRooms[0, 0];
		level.recreateNow = true;
		Host.Frame();
		// Unity's overloaded == reports the destroyed room as null.
		Assert.True(old == null && level.myRooms[0, 0] != null);
		CheckLevel(level, 0);
		// A recreate after the map size changed destroys every old room, growing or shrinking.
		foreach (int wide in new[] { 5, 4 })
		{
			var before = level.myRooms;
			// Width 5 grows the grid and width 4 shrinks it; GetLength(0) is the width dimension.
			level.mapRoomsWide = wide;
			level.recreateNow = true;
			Host.Frame();
			Assert.True(before.Cast<TileGridRoomData>().All(r => r == null) && level.myRooms.GetLength(0) == wide);
		}

		Assert.Contains(Cells(single.transform), Layouts(RT.LeftRight, '0'));
		single.recreate = true;
		Host.Frame();
		Assert.Contains(Cells(single.transform), Layouts(RT.LeftRight, '0'));
		// endPos stays parented to the single room after it is recreated.
		Assert.Equal(single.transform, single.endPos.parent);

		// The area was read once: with its folder gone every room type still comes from the cache.
		var data = gm.GetComponent<ReadInBiomeData>();
		// Pointing dataLoc at a missing folder shows the rooms are served from what was read
		// before; finally restores it so later reads still work.
		ReadInBiomeData.dataLoc = "Nowhere";
		// Every RoomTypes value yields 80 characters, one per cell of a 10x8 room.
		try { foreach (RT t in Enum.GetValues(typeof(RT))) Assert.Equal(80, data.GetRoom("Jungle", t + "").Length); }
		finally { ReadInBiomeData.dataLoc = "Data"; }
		// A name that is not among the room types read throws exactly System.Exception, since
		// Assert.Throws does not accept subclasses.
		Assert.Throws<Exception>(() => data.GetRoom("Jungle", "UpDown"));

		gm.StartGame();
		Assert.False(toggle.otherScript.enabled);

		// CreateSuccessPathByExploration walks from the top row to the bottom one, dropping only LeftRightDown to LeftRightUp.
		var rooms = new TileGridRoomData[4, 4];
		// A 4x4 grid one unit apart with y equal to minus the row, so each path step has length 1
		// and a drop is y -1.
		for (int i = 0; i < 16; i++)
			(rooms[i % 4, i / 4] = new GameObject().AddComponent<TileGridRoomData>()).transform.position = new Vector3(i % 4, -(i / 4));
		level.CreateSuccessPathByExploration(rooms, out int n, out var path);
		Assert.Equal(n, path.Length);
		// The path starts at y 0 and ends at y -3, and its final room is marked last.
		Assert.True(path[0].transform.position.y == 0 && path[n - 1].transform.position.y == -3 && path[n - 1].lastRoom);
		for (int i = 1; i < n; i++)
		{
			Vector3 step = path[i].transform.position - path[i - 1].transform.position;
			Assert.True(i == path[i].numOnPath && step.magnitude == 1);
			Assert.True(step.y == 0 || path[i - 1].roomtype == RT.LeftRightDown && path[i].roomtype == RT.LeftRightUp);
		}

		// The loose CreateRow: entry LeftRightDown, LeftRight between it and the exit, LeftRightUp at the exit.
		for (int k = 0; k < 8; k++)
		{
			// CreateRow picks the exit itself, so each of the eight runs checks the rule for
			// whatever exit it chose; added counts the rooms past entry column 1.
			var row = level.CreateRow(1, out int added);
			int exit = Array.FindIndex(row, r => r.roomtype == RT.LeftRightUp);
			Assert.Equal(Math.Abs(exit - 1), added);
			// Only a column strictly between entry 1 and the exit gives a negative product: with
			// exit 3, w=2 gives (1)(-1)<0, LeftRight, while w=0 gives 3, NotInPath.
			for (int w = 0; w < 4; w++)
				Assert.Equal(w == exit ? RT.LeftRightUp : w == 1 ? RT.LeftRightDown : (w - 1) * (w - exit) < 0 ? RT.LeftRight : RT.NotInPath, row[w].roomtype);
		}
	}

	/// <summary>
	/// Pooled blocks. '1' is recycled by its GeneralFactory, other symbols are not taken back, and
	/// a CollectPFs trigger returns walls it touches. A pooled wall destroyed with its old parent
	/// is replaced.
	/// </summary>
	[Fact]
	public void FactoriesRecycleRouteAndCollect()
	{
		Build(false);
		Transform holder = new GameObject("Holder").transform;
		holder.position = new Vector3(5, 5);
		fm.RequestPF('1', out GameObject wall);
		wall.transform.parent = holder;
		wall.transform.localPosition = Vector3.one;
		// When the wall is taken back into the pool, RemovePF returns true and deactivates it.
		Assert.True(fm.RemovePF(wall) && !wall.activeSelf);
		fm.RequestPF('1', out GameObject again);
		Assert.True(again == wall && again.activeSelf);
		Assert.Equal(holder.position, again.transform.position); // ResetBasicDataOnStart
		fm.RequestPF('2', out GameObject spike);
		Assert.Equal("2(Clone)", spike.name);
		// The '2' block is not taken back: RemovePF returns false and the block stays active.
		Assert.True(!fm.RemovePF(spike) && spike.activeSelf);
		fm.RemovePF('1', again);
		Assert.False(again.activeSelf);

		// A placed collider whose PrefabRoot names the recycled wall enters the CollectPFs trigger.
		fm.RequestPF('1', out again);
		var bin = new GameObject("Bin", typeof(CollectPFs), typeof(BoxCollider2D));
		bin.GetComponent<BoxCollider2D>().isTrigger = true;
		var hit = new GameObject("Hit", typeof(BoxCollider2D), typeof(PrefabRoot));
		hit.transform.SetParent(again.transform, false);
		hit.GetComponent<PrefabRoot>().rootOfThePF = again;
		// Hit is a child of the wall, so at y 50.5 its box overlaps the trigger at y 50 on the
		// next frame.
		again.transform.position = new Vector3(0, 50.5f);
		bin.transform.position = new Vector3(0, 50);
		Host.Frame();
		Assert.False(again.activeSelf);
		fm.RequestPF('1', out wall);
		Assert.Same(again, wall);
		// A pooled wall destroyed with its parent is not handed out again.
		fm.RemovePF(wall);
		// The pooled wall is still parented to holder, so destroying holder destroys the wall too.
		UnityEngine.Object.Destroy(holder.gameObject);
		Host.Frame();
		fm.RequestPF('1', out wall);
		// A live, active wall is handed out instead of the destroyed one.
		Assert.True(wall != null && wall.activeSelf);
	}
}
