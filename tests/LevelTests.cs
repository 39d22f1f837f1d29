using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	const float Width = 1.822917f;

	// Loads the game scene in the environment and returns the row of tiles that BgGenerator laid,
	// in the direction the player faces.
	static List<GameObject> Level(string environment, string road)
	{
		PlayerPrefs.SetString("Environment", environment);
		PlayerPrefs.SetString("CurrentRoad", road);
		Application.LoadLevel("GameScene");
		Host.Wait(0.8f);
		bool left = GameObject.Find("Player").GetComponent<Player>().getRotateLeft();
		return GameObject.FindGameObjectsWithTag("BG").OrderBy(t => left ? -t.transform.position.x : t.transform.position.x).ToList();
	}

	[Fact]
	public void EachEnvironmentBuildsItsRowFromTheEntryWithDoorsBordersAndDrops()
	{
		PlayerPrefs.SetInt("FirstPlay", 1);
		Host.Start();
		// environment, road, tile prefab, sprite prefix, fewest and most tiles, entry index
		var levels = new[]
		{
			("Alley", "", "Alley", "AlleyA_", 16, 16, 0), ("RoofTop", "", "RoofTop", "RoofA_", 11, 11, 5),
			("CityA", "", "CityA", "CityA_", 12, 12, 0), ("Roads", "Street", "RoadA", "RoadA_", 16, 16, 0),
			("Roads", "Path", "PathA", "PathA_", 16, 16, 0), ("Roads", "Rail", "RailRoadA", "RailA_", 16, 16, 0),
			("RoadsToCity", "", "TramsRoadA", "TransRoadA_", 9, 15, 0), ("CityToRoads", "", "TramsRoadA", "TransRoadA_", 9, 15, 0),
			("Hotel", "", "Hall", "Hall_", 7, 15, 0), ("HotelB", "", "HallB", "HallB_", 7, 15, 0),
			("HotelC", "", "HallC", "HallC_", 7, 15, 0),
		};
		int items = 0, crows = 0, rats = 0;
		foreach (var (environment, road, prefab, prefix, fewest, most, entry) in levels)
		{
			List<GameObject> row = Level(environment, road);
			Assert.InRange(row.Count, fewest, most);
			float side = Math.Sign(row[1].transform.position.x - row[0].transform.position.x);
			for (int i = 0; i < row.Count; i++)
			{
				Assert.StartsWith(prefab, row[i].name);
				Assert.StartsWith(prefix, Sprite(row[i]));
				Assert.Equal(i == entry, row[i].GetComponent<BgImage>().m_bFirstDoor);
				if (i > 0)
					Assert.Equal(Width, Math.Abs(row[i].transform.position.x - row[i - 1].transform.position.x), 3);
			}
			// Every row ends in a door or junction, with its exit trigger.
			BoxCollider exit = row[row.Count - 1].GetComponent<BoxCollider>();
			Assert.True(exit.isTrigger);
			Assert.Equal(row[row.Count - 1].GetComponent<BgImage>().m_bIsJunction ? 0.6f : 0.01f, exit.size.x);
			// The borders half a tile beyond each end; the player starts beside the entry, facing along the row.
			float first = row[0].transform.position.x, last = row[row.Count - 1].transform.position.x;
			Assert.Equal(first - side * Width / 2, GameObject.Find(side > 0 ? "BorderLeft" : "BorderRight").transform.position.x, 3);
			Assert.Equal(last + side * Width / 2, GameObject.Find(side > 0 ? "BorderRight" : "BorderLeft").transform.position.x, 3);
			float player = GameObject.Find("Player").transform.position.x;
			Assert.InRange((player - row[entry].transform.position.x) * side, -0.01f, Width);

			items += GameObject.FindGameObjectsWithTag("Item").Length;
			crows += GameObject.FindGameObjectsWithTag("Crow").Length;
			rats += GameObject.FindGameObjectsWithTag("Rat").Length;
			if (prefab != "Alley" && prefab != "RoofTop" && prefab != "CityA")
				Assert.Empty(GameObject.FindGameObjectsWithTag("Crow"));
			if (prefix.Contains("Road") || prefix.Contains("Rail") || prefix.Contains("Path"))
				Assert.Empty(GameObject.FindGameObjectsWithTag("Rat"));
		}
		Assert.True(items > 0 && crows > 0 && rats > 0);

		// Alley tiles roll for a manhole 0.65 below them.
		GameObject manhole = null;
		for (int i = 0; i < 100 && manhole == null; i++)
		{
			List<GameObject> row = Level("Alley", "");
			manhole = GameObject.FindGameObjectsWithTag("Manhole").FirstOrDefault();
			if (manhole != null)
				Assert.Contains(row, t => t.transform.position.x == manhole.transform.position.x && t.transform.position.y - 0.65f == manhole.transform.position.y);
		}
		Assert.NotNull(manhole);

		StringWriter shown = new StringWriter();
		Console.SetOut(shown);
		Host.Run("show BG");
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Equal(16, shown.ToString().Split('\n').Count(line => line.StartsWith("Alley")));
	}

	[Fact]
	public void AlleyCanBuildItsFourthLayout()
	{
		// Only the fourth layout has a gate at index 3; the other three put a building edge there.
		PlayerPrefs.SetInt("FirstPlay", 1);
		Host.Start();
		bool gate = false;
		for (int i = 0; i < 100 && !gate; i++)
		{
			string sprite = Sprite(Level("Alley", "")[3]);
			gate = sprite == "AlleyA_GateAClosed" || sprite == "AlleyA_GateBClosed";
			Assert.True(gate || sprite.StartsWith("AlleyA_Bld_Edge"), sprite);
		}
		Assert.True(gate);
	}
}
