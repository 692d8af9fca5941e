using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host in the main menu, with saves in a folder of its own, and plays it
/// with the commands a player types.
/// </summary>
public abstract class Play
{
    protected static readonly (int, int)[] WestCells = { (1, 1), (2, 1), (1, 2), (2, 2), (1, 3), (2, 3) };
    protected static readonly (int, int)[] EastCells = { (9, 1), (10, 1), (9, 2), (10, 2), (9, 3), (10, 3) };

    protected Play()
    {
        Console.SetError(TextWriter.Null);
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Host.Start();
    }

    protected static MapController Map => Get<MapController>();

    protected static NationGame Game => Get<NationGame>();

    protected static NationPainter Brush => Get<NationPainter>();

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.Equal("", Host.Run(line));
        }
    }

    protected static T Get<T>() where T : Component
    {
        return PlayerLoop.sceneObjects.SelectMany(o => o.GetComponents<T>()).First();
    }

    /// <summary>
    /// Opens loadBrit from the main menu and confirms the weights with this draw power.
    /// </summary>
    protected static void Open(int power)
    {
        Do("call MainMenuController.newGame", "call MainMenuController.loadBrit", "call MenuController.Weights",
            "set CardWeightPanel.drawSlider.value " + power, "call CardWeightPanel.drawingSlider", "call CardWeightPanel.confirmWeights");
    }

    /// <summary>
    /// Names a nation in the open input with a picked hue and Enter, then paints these cells.
    /// </summary>
    protected static int Found(string name, float hue, params (int, int)[] cells)
    {
        Do("set colorPicker.hueSlider.value " + hue, "call colorPicker.UpdateSVImage", "call colorPicker.SetSatVal 1 1",
            "call MenuController.startCreate", "call MenuController.stopMove", "set NationGame.inputName.text " + name, "key Return");
        Paint(cells);
        return Map.kingdomNames.Count - 1;
    }

    protected static void Paint(params (int x, int y)[] cells)
    {
        Do($"down 0 {cells[0].x} {cells[0].y}");
        foreach ((int x, int y) in cells.Skip(1))
        {
            Do($"move {x} {y}");
        }
        Do("up 0");
    }

    protected static void Click(int button, int x, int y)
    {
        Do($"down {button} {x} {y}", $"up {button}");
    }

    /// <summary>
    /// West founded on six tiles with a draw power of 12, its turn over; then, when asked, East on
    /// six tiles through the new-nation card.
    /// </summary>
    protected static void TwoNations(bool east)
    {
        Open(12);
        Found("West", 0.6f, WestCells);
        if (east)
        {
            Deck(App.Strings.StringTable.NewNationCard());
            Click(1, 1, 1);
            Do("key Space");
            Found("East", 0.1f, EastCells);
        }
    }

    protected static void Deck(string cardName)
    {
        Game.allCards.Clear();
        Game.allCards.Add(new Card { cardName = cardName, weight = 1f });
    }

    protected static TileData Tile(int x, int y)
    {
        return Map.tileDataDict[new Vector3Int(x, y, 0)];
    }
}
