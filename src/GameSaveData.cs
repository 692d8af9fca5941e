/*
 * Serializable containers that JsonUtility turns into one save file and back: GameSaveData holds
 * the per-tile records, the cards and forts, the kingdom, leader and origin tables, and the turn
 * and brush state, while the smaller classes each hold one tile, kingdom, leader or origin.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One saved game, as GameSaver writes it and MapController.LoadGameAppData reads it back.
/// </summary>
[System.Serializable]
public class GameSaveData
{
    public List<TileSaveData> tiles = new List<TileSaveData>();
    public List<Card> cards = new List<Card>();
    public List<Forts> forts = new List<Forts>();
    public List<KingdomSaveData> kingdoms = new List<KingdomSaveData>();
    public List<LeaderSaveData> leaders = new List<LeaderSaveData>();
    public List<OriginSaveData> origins = new List<OriginSaveData>();
    public string cardName;
    public bool isCreated;
    public float colorPower;
    public float maxPower;
    public float normalPower;
    public int selectedNation;
    public int selectedOrigin;
    public int pickedLeader;
    public int splitNation;
    public bool hasUnited;
    public bool isBuilt;
    /// <summary>
    /// Cells, kept apart from forts, which holds world positions with names.
    /// </summary>
    public List<Vector3Int> fortLocations = new List<Vector3Int>();
    public bool nextTurn;
    public int turns;
    public string map;
}

[System.Serializable]
public class TileSaveData
{
    public Vector3Int position;
    /// <summary>
    /// kingdomIndex, originIndex and leaderIndex are positions in kingdoms, origins and leaders,
    /// which are written in MapController's list order.
    /// </summary>
    public int kingdomIndex;
    public int originIndex;
    public int leaderIndex;
    public int traitIndex;
    public int terrainTraitIndex;
    public int terrainIndex;
    public Color tileColor;
    public Color originColor;
    public bool CityIndex;
}

[System.Serializable]
public class KingdomSaveData
{
    public string kingdomName;
    public Color kingdomColor;
}

[System.Serializable]
public class LeaderSaveData
{
    public string leaderName;
    public string trait;
    public string terrain;
}

[System.Serializable]
public class OriginSaveData
{
    public string originName;
    public Color originColor;
}
