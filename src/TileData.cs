using UnityEngine;

/// <summary>
/// What the map keeps for one tile: its nation, origin and leader by index into MapController's
/// lists, its terrain, its colours, whether a city stands on it and whether a fort protects it.
/// </summary>
public class TileData
{
    public int kingdomIndex;
    public int originIndex;
    public int leaderIndex;
    public int traitIndex;
    public int terrainTraitIndex;
    public int terrainIndex; // grass = 0, ocean = 1, mountain = 2
    public Color tileColor;
    public Color originColor;
    public bool CityIndex;
    public bool isProtected;
}
