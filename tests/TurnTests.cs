/*
 * Drives the game only through Play's helpers and checks turn flow: founding and painting, the
 * card effects that follow a Space draw, union, new leader, castle building, inspector edits, fort
 * protection and map modes, saving and loading, weighted picks, paint costs and when a draw is
 * allowed. Each test starts from Open or TwoNations and usually narrows the deck to one card with
 * Deck, so the next draw is known. Assertions then read the state held by MapController,
 * NationPainter and NationGame.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using App.Strings;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The Play constructor runs before every test, so each one gets a freshly started host and an
/// empty temporary save folder; the assembly attribute in Play keeps tests from running in
/// parallel.
/// </summary>
public class TurnTests : Play
{
    [Fact]
    public void FoundingAddsTheNamedNationAndPaintingSpendsPowerUntilTheTurnEnds()
    {
        Open(12);
        int west = Found("West", 0.6f, WestCells.Take(5).ToArray());
        Assert.Equal(1, west);
        Assert.Equal(Color.HSVToRGB(0.6f, 1f, 1f), Map.kingdomColors[west]);
        Assert.Equal("West", Map.originNames[1]);
        Assert.Equal(1, Brush.selectedOrigin);
        Assert.Equal(5, Map.CountKingdomOwnedTiles(west));
        // With draw power 12 and five tiles painted, the brush is left holding 2 and the turn is
        // still open.
        Assert.Equal(2f, Brush.colorPower);
        Assert.False(Game.nextTurn);
        // The drag covers (2,3), West's missing sixth tile, and then (3,3); only (2,3) is taken,
        // the turn ends and the selection drops back to 0.
        Paint((2, 3), (3, 3));
        Assert.Equal(6, Map.CountKingdomOwnedTiles(west));
        Assert.Equal(0, Tile(3, 3).kingdomIndex);
        Assert.True(Game.nextTurn);
        Assert.Equal(0, Brush.selectedNation);
        Assert.Equal(Map.kingdomColors[west], Map.tilemap.GetColor(new Vector3Int(2, 3, 0)));
    }

    [Fact]
    public void BetweenTurnsALeftClickInspectsAndARightClickSelects()
    {
        TwoNations(false);
        Click(0, 1, 1);
        Assert.True(Brush.inspectorObject.activeSelf);
        Assert.Equal("West", Brush.inspectorName.text);
        Assert.Equal(StringTable.gha() + "6", Brush.tileCountInspector.text);
        Click(1, 1, 1);
        Assert.Equal(1, Brush.selectedNation);
        Assert.True(Brush.nationSelected);
        Assert.False(Brush.inspectorObject.activeSelf);
    }

    [Theory]
    [InlineData(9, 13f)]
    [InlineData(10, 7f)]
    [InlineData(11, 4f)]
    public void ExpandCardsGrantPowerAndATileBonus(int card, float power)
    {
        TwoNations(false);
        Click(1, 1, 1);
        // Maps the card number to a string: 9 gives j(), 10 gives k(), 11 gives l(). The powers
        // asserted for them are 13, 7 and 4.
        Deck(new[] { StringTable.j(), StringTable.k(), StringTable.l() }[card - 9]);
        Do("key Space");
        Assert.Equal(power, Brush.colorPower);
        Assert.Equal(1, Game.turnCount);
        Assert.False(Game.nextTurn);
        // (3,1) borders West's tile (2,1), and painting it confirms the granted power can be
        // spent.
        Paint((3, 1));
        Assert.Equal(1, Tile(3, 1).kingdomIndex);
    }

    [Theory]
    [InlineData(12, 3)]
    [InlineData(13, 1)]
    public void SplitPaintsTheNewNationOnlyFromTheSourcesTiles(int card, int taken)
    {
        TwoNations(false);
        Click(1, 1, 1);
        // Card 12 draws m() and card 13 draws n(); the InlineData rows expect them to let the new
        // nation take 3 and 1 tiles.
        Deck(card == 12 ? StringTable.m() : StringTable.n());
        Do("key Space");
        Assert.True(Game.NewNationInput.activeSelf);
        // The drag starts on the unowned (3,3), which stays unowned, and then crosses (2,3), (1,3)
        // and (2,2), all West's. North takes at most `taken` of these, and West keeps 6 - taken.
        int north = Found("North", 0.3f, (3, 3), (2, 3), (1, 3), (2, 2));
        Assert.Equal(0, Tile(3, 3).kingdomIndex);
        Assert.Equal(taken, Map.CountKingdomOwnedTiles(north));
        Assert.Equal(6 - taken, Map.CountKingdomOwnedTiles(1));
        Assert.True(Game.nextTurn);
    }

    [Fact]
    public void UnionHandsTheOtherNationsTilesToTheSelectedOne()
    {
        TwoNations(true);
        Assert.Equal(new[] { "None", "West", "East" }, Map.kingdomNames);
        Assert.Equal(6, Map.CountKingdomOwnedTiles(2));
        Click(1, 1, 1);
        Deck(StringTable.UnionCard());
        Do("key Space");
        Assert.True(Game.isUniting);
        Assert.True(Brush.uniteButton.activeSelf);
        // While the union waits, a left click still inspects East without changing the selected
        // nation.
        Click(0, 9, 1);
        Assert.Equal("East", Brush.inspectorName.text);
        // A right click while the union card waits must not move the selection.
        Click(1, 9, 1);
        Assert.Equal(1, Brush.selectedNation);
        // After uniting, all 12 tiles belong to West, East owns none, and East's former tile (9,1)
        // is repainted in West's colour.
        Do("call NationPainter.uniteNations");
        Assert.Equal(12, Map.CountKingdomOwnedTiles(1));
        Assert.Equal(0, Map.CountKingdomOwnedTiles(2));
        Assert.False(Game.isUniting);
        Assert.True(Game.hasUnited);
        Assert.Equal(Map.kingdomColors[1], Map.tilemap.GetColor(new Vector3Int(9, 1, 0)));
    }

    [Fact]
    public void NewLeaderReplacesTheLeaderAndClearsTheSelection()
    {
        TwoNations(false);
        Click(1, 1, 1);
        // A one-name leader list fixes which name the new-leader card can pick.
        Game.leaderName = new List<string> { "Gareth" };
        Deck(StringTable.NewLeaderCard());
        // Draw is called twice, bypassing the Space key, and the test still expects only one turn
        // counted.
        Game.Draw();
        Game.Draw();
        Assert.Equal(1, Game.turnCount);
        // One frame runs before the leader and the card text are checked.
        Do("frames 1");
        Assert.Equal("Gareth", Map.leaderNames[Brush.pickedLeader]);
        Assert.Equal(0, Brush.selectedNation);
        Assert.Equal(StringTable.bl(), Game.cardText.text);
    }

    [Fact]
    public void BuildCastlePlacesANamedCityOnOwnLandAndTheTurnResumes()
    {
        TwoNations(false);
        Click(1, 1, 1);
        Deck(StringTable.BuildCastleCard());
        Do("key Space");
        // (5,2) is not West's land, so the naming panel stays hidden; (2,2) is West's own tile and
        // opens it.
        Click(0, 5, 2);
        Assert.False(Map.nameCity.activeSelf);
        Click(0, 2, 2);
        Assert.True(Map.nameCity.activeSelf);
        // A click at (4,4) while the naming panel is open adds no second fort location.
        Click(0, 4, 4);
        Assert.Equal(new[] { new Vector3Int(2, 2, 0) }, Map.fortLocations);
        Do("set MapController.cityNameInput.text Rome", "call MapController.NameCity");
        GameObject city = ((Transform)Map.markers.transform.Cast<object>().Single()).gameObject;
        Assert.Equal("Rome", city.GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
        Assert.Equal("Rome", Map.forts.Single().name);
        // The fort is stored at the centre of tile (2,2), hence 2.5 on both axes.
        Assert.Equal(new Vector3(2.5f, 2.5f, 0f), Map.forts.Single().location);
        Assert.True(Game.nextTurn);
        Assert.False(Map.nameCity.activeSelf);
        // Right clicks work again once the city is named: (9,9) first, then (1,1) selects West.
        Click(1, 9, 9);
        Click(1, 1, 1);
        Assert.Equal(1, Brush.selectedNation);
    }

    [Fact]
    public void InspectorEditsTheNameTheLeaderAndTheColour()
    {
        TwoNations(false);
        Click(0, 1, 1);
        // editNationNameButton is pressed once to start editing and again to apply the typed name.
        Do("call NationPainter.editNationNameButton", "set NationPainter.editNameInput.text Westria", "call NationPainter.editNationNameButton");
        Assert.Equal("Westria", Map.kingdomNames[1]);
        Assert.Equal("Westria", Brush.inspectorName.text);
        // The name edit is reopened, the inspector is left and brought back, and the field must
        // show the stored name.
        Do("call NationPainter.editNationNameButton");
        Click(0, 4, 4);
        Click(0, 1, 1);
        Do("call NationPainter.editNationNameButton");
        Assert.Equal("Westria", Map.kingdomNames[1]);
        Assert.Equal("Westria", Brush.editNameInput.text);
        Do("call NationPainter.editNationNameButton");
        Do("call NationPainter.editLeaderButton", "set NationPainter.editLeaderInput.text Olaf", "call MenuController.startLeadering",
            "call MenuController.stopMove", "key Return");
        Assert.Equal("Olaf", Map.leaderNames[1]);
        Assert.Equal(StringTable.ghc() + "Olaf", Brush.inspectorLeader.text);
        // Hue 0 at full saturation and value gives pure red, which must reach the nation colour,
        // the tilemap and the tile's own tileColor.
        Do("call NationPainter.editColorButton", "set colorPicker.hueSlider.value 0", "call colorPicker.UpdateSVImage",
            "call colorPicker.SetSatVal 1 1", "call NationPainter.editColorButton");
        Assert.Equal(new Color(1f, 0f, 0f), Map.kingdomColors[1]);
        Assert.Equal(new Color(1f, 0f, 0f), Map.tilemap.GetColor(new Vector3Int(2, 3, 0)));
        Assert.Equal(new Color(1f, 0f, 0f), Tile(2, 3).tileColor);
    }

    [Fact]
    public void AFortProtectsItsOwnersTilesWithinTwentyAndTheModesColourTheMap()
    {
        TwoNations(true);
        // Two tiles far east of the fort at (1,1) are given to West: (21,1) is 20 columns away and
        // (22,1) is 21, so the asserts treat 20 as the last protected distance.
        Map.tileDataDict[new Vector3Int(21, 1, 0)] = new TileData { kingdomIndex = 1 };
        Map.tileDataDict[new Vector3Int(22, 1, 0)] = new TileData { kingdomIndex = 1 };
        Map.fortLocations.Add(new Vector3Int(1, 1, 0));
        Do("frames 1");
        Assert.True(Tile(2, 3).isProtected);
        Assert.True(Tile(21, 1).isProtected);
        Assert.False(Tile(22, 1).isProtected);
        Assert.False(Tile(9, 1).isProtected);
        Assert.False(Tile(4, 4).isProtected);
        Do("call MapController.fortMode");
        // In fort mode a protected tile shows cyan and East's unprotected tile shows gray.
        Assert.Equal(Color.cyan, Map.tilemap.GetColor(new Vector3Int(2, 3, 0)));
        Assert.Equal(Color.gray, Map.tilemap.GetColor(new Vector3Int(9, 1, 0)));
        Map.originColors[2] = Color.black;
        Do("call MapController.originMode");
        Assert.Equal(Color.black, Map.tilemap.GetColor(new Vector3Int(9, 1, 0)));
        Do("call MapController.politicalMode");
        Assert.Equal(Map.kingdomColors[2], Map.tilemap.GetColor(new Vector3Int(9, 1, 0)));
        Assert.Equal(Scenes.MountainColor, Map.tilemap.GetColor(new Vector3Int(5, 1, 0)));
        // Handing the fort tile (1,1) to East moves the protection: West's (2,3) loses it, and
        // East's (9,1), 8 columns away, gains it.
        Tile(1, 1).kingdomIndex = 2;
        Do("frames 1");
        Assert.False(Tile(2, 3).isProtected);
        Assert.True(Tile(9, 1).isProtected);
        Tile(1, 1).kingdomIndex = 1;
        // With (1,1) back in West's hands and a second fort on (9,1), each nation's tile is
        // protected by its own fort.
        Map.fortLocations.Add(new Vector3Int(9, 1, 0));
        Do("frames 1");
        Assert.True(Tile(2, 3).isProtected);
        Assert.True(Tile(9, 1).isProtected);
    }

    [Fact]
    public void SaveWritesWhatReadGameDataReadsBack()
    {
        TwoNations(true);
        Save("one");
        Do("call MenuController.Load");
        GameSaveData data = Get<SaveLoadMenu>().ReadGameData("one");
        Assert.Equal(StringTable.bn(), data.map);
        Assert.Equal(new[] { "None", "West", "East" }, data.kingdoms.Select(k => k.kingdomName));
        Assert.Equal(Map.kingdomColors[2], data.kingdoms[2].kingdomColor);
        Assert.Equal(Map.leaderNames, data.leaders.Select(l => l.leaderName));
        Assert.Equal(Map.tileDataDict.Count, data.tiles.Count);
        Assert.Equal(2, data.tiles.Single(t => t.position.Equals(new Vector3Int(9, 1, 0))).kingdomIndex);
        // The deck holds the single new-nation card set up by TwoNations(true), and that one Space
        // draw is the one turn saved.
        Assert.Equal(StringTable.NewNationCard(), data.cards.Single().cardName);
        Assert.Equal(1, data.turns);
        Assert.True(data.nextTurn);
    }

    [Fact]
    public void LoadingASaveOpensItsMapWithTilesNationsCardsAndTurn()
    {
        TwoNations(true);
        // East's colour is read before saving so the loaded tilemap can be compared with it.
        Color east = Map.kingdomColors[2];
        Save("two");
        Do("call MenuController.MainMenu", "call MainMenuController.OpenLoadGamePanel");
        SaveLoadMenu list = Get<SaveLoadMenu>();
        // LoadSaveFile is non-public, so it is called through reflection; two frames then let the
        // scene load.
        typeof(SaveLoadMenu).GetMethod("LoadSaveFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { "two" });
        Do("frames 2");
        Assert.Equal(StringTable.bn(), SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { "None", "West", "East" }, Map.kingdomNames);
        Assert.Equal(2, Tile(9, 1).kingdomIndex);
        Assert.Equal(east, Map.tilemap.GetColor(new Vector3Int(9, 1, 0)));
        Assert.Equal(Scenes.MountainColor, Map.tilemap.GetColor(new Vector3Int(5, 1, 0)));
        Assert.Equal(StringTable.NewNationCard(), Game.allCards.Single().cardName);
        Assert.Equal(1, Game.turnCount);
        // Selecting East with a right click right after loading shows the loaded game accepts a
        // draw selection.
        Click(1, 9, 1);
        Assert.Equal(2, Brush.selectedNation);
    }

    [Fact]
    public void WeightedPickSkipsWeightZeroAndAnEmptyDeckGivesNone()
    {
        Open(12);
        Game.allCards.Clear();
        // An empty deck yields null rather than a card.
        Assert.Null(Game.PickWeightedCard());
        Game.allCards.Add(new Card { cardName = "a", weight = 0f });
        Game.allCards.Add(new Card { cardName = "b", weight = 1f });
        Game.allCards.Add(new Card { cardName = "c", weight = 0f });
        // With "a" and "c" at weight 0, each of 200 picks must return "b".
        for (int i = 0; i < 200; i++)
        {
            Assert.Equal("b", Game.PickWeightedCard().cardName);
        }
    }

    [Fact]
    public void PaintCostsTwoForAnotherOriginTenForAProtectedTileAndNothingForOwnLand()
    {
        TwoNations(true);
        // A fort on (1,1) protects West's tiles, which East then paints over.
        Map.fortLocations.Add(new Vector3Int(1, 1, 0));
        Click(1, 9, 1);
        Deck(StringTable.LargeExpandCard());
        Do("key Space");
        Assert.Equal(13f, Brush.colorPower);
        // East's own tile (9,1) costs nothing: power stays 13.
        Paint((9, 1));
        Assert.Equal(13f, Brush.colorPower);
        // West's protected tile (2,1) costs 10, so 13 becomes 3 and the tile passes to East.
        Paint((2, 1));
        Assert.Equal(3f, Brush.colorPower);
        Assert.Equal(2, Tile(2, 1).kingdomIndex);
        // (8,1), owned by neither nation, costs 2 and leaves 1.
        Paint((8, 1));
        Assert.Equal(1f, Brush.colorPower);
    }

    [Fact]
    public void DrawNeedsASelectedNationNoUnionWaitingAndTheTurnOver()
    {
        TwoNations(false);
        Deck(StringTable.LargeExpandCard());
        // With no nation selected, Space does not count a turn.
        Do("key Space");
        Assert.Equal(0, Game.turnCount);
        Click(1, 1, 1);
        // A selected nation alone is not enough while a union is pending or the turn is not over.
        Game.isUniting = true;
        Do("key Space");
        Assert.Equal(0, Game.turnCount);
        Game.isUniting = false;
        Game.nextTurn = false;
        Do("key Space");
        Assert.Equal(0, Game.turnCount);
        Game.nextTurn = true;
        Do("key Space");
        Assert.Equal(1, Game.turnCount);
    }

    private static void Save(string name)
    {
        // Escape opens the menu; startSaving and stopMove precede typing, as in Found, and Return
        // confirms the name.
        Do("key Escape", "call MenuController.Save", "set GameSaver.saveNameInput.text " + name, "call MenuController.startSaving",
            "call MenuController.stopMove", "key Return");
    }
}
