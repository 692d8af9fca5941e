/*
 * Writes the running game to disk as JSON. SaveGame copies MapController's tiles and tables,
 * NationGame's cards and turn state, and NationPainter's brush state into a fresh GameSaveData. It
 * then writes that to the persistent data folder under the typed name plus StringTable.ggb(). The
 * tables are copied index for index, so a tile's indices still name the same nation, origin and
 * leader when read back.
 */
using System.IO;
using App.Strings;
using TMPro;
using UnityEngine;

/// <summary>
/// Saves the running game under the typed name, in the folder and with the extension that
/// SaveLoadMenu reads back. MenuController calls SaveGame() on Enter while isSaving is set.
/// </summary>
public class GameSaver : MonoBehaviour
{
    public MapController tileMan;
    public NationGame card;
    public NationPainter brush;
    public TMP_InputField saveNameInput;

    public void SaveGame()
    {
        GameSaveData data = new GameSaveData();
        foreach (var tile in tileMan.tileDataDict)
        {
            TileData t = tile.Value;
            // Each tile is flattened into a TileSaveData that carries its cell, since JsonUtility
            // does not serialize dictionaries.
            data.tiles.Add(new TileSaveData { position = tile.Key, kingdomIndex = t.kingdomIndex, originIndex = t.originIndex, leaderIndex = t.leaderIndex, traitIndex = t.traitIndex, terrainTraitIndex = t.terrainTraitIndex, terrainIndex = t.terrainIndex, tileColor = t.tileColor, originColor = t.originColor, CityIndex = t.CityIndex });
        }
        // Cards and forts are added by reference and serialized straight away.
        data.cards.AddRange(card.allCards);
        data.forts.AddRange(tileMan.forts);
        for (int i = 0; i < tileMan.kingdomNames.Count; i++)
        {
            data.kingdoms.Add(new KingdomSaveData { kingdomName = tileMan.kingdomNames[i], kingdomColor = tileMan.kingdomColors[i] });
        }
        for (int i = 0; i < tileMan.leaderNames.Count; i++)
        {
            // leaderTraits and terrainTraits are read at every leader index, so they must be at
            // least as long as leaderNames.
            data.leaders.Add(new LeaderSaveData { leaderName = tileMan.leaderNames[i], trait = tileMan.leaderTraits[i], terrain = tileMan.terrainTraits[i] });
        }
        for (int i = 0; i < tileMan.originNames.Count; i++)
        {
            data.origins.Add(new OriginSaveData { originName = tileMan.originNames[i], originColor = tileMan.originColors[i] });
        }
        data.cardName = card.cardName;
        data.isCreated = card.isCreated;
        data.colorPower = brush.colorPower;
        data.maxPower = brush.maxPower;
        data.normalPower = brush.normalPower;
        data.selectedNation = brush.selectedNation;
        data.selectedOrigin = brush.selectedOrigin;
        data.pickedLeader = brush.pickedLeader;
        data.splitNation = brush.splitNation;
        data.hasUnited = card.hasUnited;
        data.isBuilt = card.isBuilt;
        data.fortLocations.AddRange(tileMan.fortLocations);
        data.nextTurn = card.nextTurn;
        data.turns = card.turnCount;
        data.map = card.map;

        // CreateDirectory does nothing if the folder exists; WriteAllText replaces any save with
        // the same name.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, saveNameInput.text + StringTable.ggb()), JsonUtility.ToJson(data));
    }
}
