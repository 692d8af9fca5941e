using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using TMPro;
using UnityEngine.UI;
using System.Collections;

/**
 * Manages the player's interactions and overall game state.
 */

public class MapController : MonoBehaviour
{
    // references
    public Tilemap tilemap;
    public NationPainter brush;
    public NationGame card;
    public CardWeightPanel weights;
    public MenuController esc;

    /** modify the mode of display (political, origin, fort) */
    public TMP_Text modeText;

    // TileData storage for tile-specific data
    public Dictionary<Vector3Int, TileData> tileDataDict = new Dictionary<Vector3Int, TileData>(); // Create a dictionary to store data for each tile position

    // list definitions
    public List<string> kingdomNames; // the list with all the kingdoms
    public List<string> originNames; // the list with all the origins
    public List<Color> kingdomColors;
    public List<Color> originColors;
    public List<string> leaderNames; // use to reference the list with all the leaders
    public List<string> leaderTraits; // use to reference the list with all the traits
    public List<string> terrainTraits; // use to reference the list with all the traits
    public List<Vector3Int> fortLocations;
    public List<Forts> forts;

    // cities
    private Vector3 cityPosition;
    public GameObject mountColor;
    public GameObject city;
    public GameObject markers;
    public GameObject nameCity;

    //text
    private TMP_Text fortName;
    public TMP_InputField cityNameInput;

    /**
     * Places a city marker on a tile and asks for its name
     */

    public void PlaceCity(Vector3Int position)
    {
        // Make sure the tile has data in the dictionary
        if (!tileDataDict.TryGetValue(position, out TileData updatedTile))
        {
            updatedTile = new TileData();
            tileDataDict[position] = updatedTile;
        }
          
        // CellToWorld gives the cell's corner. Adding half the cell size centres the marker, so
        // for a 1x1 cell the offset is (0.5, 0.5).
        cityPosition = tilemap.CellToWorld(position);
        cityPosition += tilemap.cellSize / 2;

        // The escape menu stays off until NameCity finishes the naming step and turns it back on.
        esc.enabled = false;
        updatedTile.CityIndex = true;

        GameObject cityObject = Instantiate(city, cityPosition, Quaternion.identity);
        cityObject.transform.SetParent(markers.transform, true);
        nameCity.SetActive(true);

        // Clears the brush's nation so that painting stops while the name prompt is open.
        brush.selectedNation = 0;
        // Adding the cell here makes Update start protecting around this fort from the next frame
        // on.
        fortLocations.Add(position);
        GameObject fortNameLocation = cityObject.transform.Find("Canvas").transform.Find("City Name").gameObject;
        // NameCity writes into this label, so PlaceCity must run before NameCity.
        fortName = fortNameLocation.gameObject.GetComponent<TextMeshProUGUI>();
        // Selection is paused here and restarted by NameCity through brush.currCoroutine.
        brush.StopCoroutine(brush.currCoroutine);
        print("got here?");

    }

    public void MarkKingdomProtected(Vector3Int position, int radius, int kingdomIndex)
    {
        foreach (var pos in GetTilesInRange(position, radius))
        {
            if (tileDataDict.TryGetValue(pos, out TileData tileData) && tileData.kingdomIndex == kingdomIndex)
            {
                tileData.isProtected = true; // Mark tile as protected for the kingdom
            }
        }
    }

    /*
     * Calls on the actions for all forts of the markers
     */
    
    public void Update()
    {
        // Protection is rebuilt every frame from fortLocations. Each fort guards the tiles of
        // whichever kingdom currently owns the fort's own tile. Clearing every tile once, before
        // any fort, lets tiles that changed owner lose protection while overlapping forts of two
        // kingdoms each keep their own.
        foreach (TileData tileData in tileDataDict.Values)
        {
            tileData.isProtected = false; // revert all back before reasigning in case of a reset or change in boarders
        }
        foreach (var fortLocation in fortLocations)
        {
            // A fort tile with no entry gets a fresh TileData, so it protects with that object's
            // default kingdomIndex.
            if (!tileDataDict.TryGetValue(fortLocation, out TileData fillTile))
            {
                fillTile = new TileData();
                tileDataDict[fortLocation] = fillTile;
            }
            int kingdomIndex = fillTile.kingdomIndex;

            ProtectAroundFort(fortLocation, kingdomIndex);
        }
    }

    /**
     * Protects the kingdom's tiles in a radius around a fort
     */
    public void ProtectAroundFort(Vector3Int position, int kingdomIndex)
    {
        // Every fort rescans a radius-20 disc each frame, so about 1,257 tiles per fort per frame
        // (the disc area is roughly pi times 20 squared).
        int radius = 20;
        foreach (var pos in GetTilesInRange(position, radius))
        {
            if (tileDataDict.TryGetValue(pos, out TileData tileData))
            {
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true; // Mark tile as protected only for the correct kingdom
                }
            }
        }
    }
        
    // this function makes a tiles within range
    IEnumerable<Vector3Int> GetTilesInRange(Vector3Int center, int radius)
    {
        // The result holds (2r+1)^2 candidates minus the corners. Positions are not checked
        // against the tilemap bounds, so callers look each one up in tileDataDict.
        List<Vector3Int> tiles = new List<Vector3Int>();
        
        for (int x = -radius; x <= radius; x++)
        {
            for (int y = -radius; y <= radius; y++)
            {
                Vector3Int offset = new Vector3Int(x, y, 0);
                // Vector3Int.Distance is Euclidean, so the square loop is trimmed to a disc. With
                // radius 2, the corner offset (2,2) is at distance about 2.83 and is left out,
                // while (2,0) is kept.
                if (Vector3Int.Distance(center, center + offset) <= radius)
                {
                    tiles.Add(center + offset);
                }
            }
        }
        return tiles;
    }

    /*
     * Applies loaded save data to the map
     */
            private void LoadGameAppData(GameSaveData data)
        {
            // Hides the weight panel while the saved state is being applied.
            weights.gameObject.SetActive(false);
            // load tile locations 
            foreach (var tile in data.tiles)
        {
            Vector3Int pos = tile.position;
            if (!tileDataDict.TryGetValue(pos, out TileData fillTile))
            {
                    fillTile = new TileData();
                    tileDataDict[pos] = fillTile;
                }
            fillTile.kingdomIndex = tile.kingdomIndex;
            fillTile.originIndex = tile.originIndex;
            fillTile.tileColor = tile.tileColor;
            fillTile.originColor = tile.originColor;
            fillTile.leaderIndex = tile.leaderIndex;
            fillTile.traitIndex = tile.traitIndex;
            fillTile.terrainTraitIndex = tile.terrainTraitIndex;
            fillTile.terrainIndex = tile.terrainIndex;
            fillTile.CityIndex = tile.CityIndex;

            // Terrain sets the base colour first. A kingdom index above 0 then paints over it with
            // the saved kingdom colour.
            if (fillTile.terrainIndex == 0) { tilemap.SetColor( pos, Color.white); } // grass = 0, ocean = 1, mountain = 2
            if (fillTile.terrainIndex == 1) { tilemap.SetColor( pos, Color.gray); }
            if (fillTile.terrainIndex == 2) { tilemap.SetColor( pos, mountColor.GetComponent<SpriteRenderer>().color); }
            if (fillTile.kingdomIndex > 0) {tilemap.SetColor( pos, fillTile.tileColor);}
        }

        foreach (var c in data.cards) // to make sure the cards are made again
        {
            Card cards = new Card { cardName = c.cardName, weight = c.weight };
            card.allCards.Add(cards);
        }

        foreach (var c in data.forts) // to make sure the forts are made again
        {
            Forts addFort = new Forts { location = c.location, name = c.name };
            forts.Add(addFort);
            // The saved location is already a world position, so no cell-to-world conversion is
            // applied.
            GameObject cityObject = Instantiate(city, addFort.location, Quaternion.identity);
            cityObject.transform.SetParent(markers.transform, true);

            GameObject fortText = cityObject.transform.Find("Canvas").transform.Find("City Name").gameObject;
            TMP_Text cityNameText = fortText.gameObject.GetComponent<TextMeshProUGUI>();
            cityNameText.text = addFort.name;
        }

        // The kingdom and origin lists are replaced, not appended to, so index 0 in the save stays
        // index 0 here. Tiles rely on this because they refer to these lists by index.
        kingdomNames = new List<string>(data.kingdoms.Count);
        kingdomColors = new List<Color>(data.kingdoms.Count);

        for (int i = 0; i < data.kingdoms.Count; i++)
        {
            kingdomNames.Add(data.kingdoms[i].kingdomName);
            kingdomColors.Add(data.kingdoms[i].kingdomColor);
        }

        leaderNames = new List<string>(data.leaders.Count);
        leaderTraits = new List<string>(data.leaders.Count);
        // Traits and terrains are filled in the same order as leaders, so index i in all three
        // lists describes one leader.
        terrainTraits = new List<string>(data.leaders.Count);

        for (int i = 0; i < data.leaders.Count; i++)
        {
            leaderNames.Add(data.leaders[i].leaderName);
            leaderTraits.Add(data.leaders[i].trait);
            terrainTraits.Add(data.leaders[i].terrain);
        }

        originNames = new List<string>(data.origins.Count);
        originColors = new List<Color>(data.origins.Count);

        for (int i = 0; i < data.origins.Count; i++)
        {
            originNames.Add(data.origins[i].originName);
            originColors.Add(data.origins[i].originColor);
        }

        card.cardName = data.cardName;
        card.isCreated = data.isCreated;
        brush.colorPower = data.colorPower;
        brush.maxPower = data.maxPower;
        brush.normalPower = data.normalPower;
        brush.selectedNation = data.selectedNation;
        brush.selectedOrigin = data.selectedOrigin;
        brush.pickedLeader = data.pickedLeader;
        brush.splitNation = data.splitNation;
        card.hasUnited = data.hasUnited;
        card.isBuilt = data.isBuilt;
        // This keeps the saved list itself, so PlaceCity adds straight into the save data object.
        fortLocations = data.fortLocations;

        if (card.cardName == null)
        {
            card.cardName = "The Fall of Sileisa";
        }
        // Base card effects are applied before nextTurn and turnCount are restored from the save.
        card.ApplyBasicCardEffects();
        card.nextTurn = data.nextTurn;
        card.turnCount = data.turns;
        // An empty deck after loading gets the default card set with these weights.
        if (card.allCards.Count == 0)
        {
            card.allCards.Add(new Card { cardName = "Sorcery Bolt", weight = 4.0f });
            card.allCards.Add(new Card { cardName = "Orc Alliance", weight = 4.0f });
            card.allCards.Add(new Card { cardName = "Web of Lust", weight = 4.0f });
            card.allCards.Add(new Card { cardName = "Divine Revelation", weight = 2.0f });
            card.allCards.Add(new Card { cardName = "The Great Purification", weight = 2.0f });
            card.allCards.Add(new Card { cardName = "Rage of The Six Sisters", weight = 1.0f });
            card.allCards.Add(new Card { cardName = "The Fall of Sileisa", weight = 1.0f });
            card.allCards.Add(new Card { cardName = "The Secret of the Suzerains", weight = 1.0f });
            card.allCards.Add(new Card { cardName = "Journey of Athanor", weight = 1.0f });
            }
        }

    public void fortMode()
    {
        modeText.text = "Fort Mode";
        // Only the tilemap's cellBounds are visited, and every cell gets a dictionary entry even
        // when it has no tile.
        foreach (var tilePosition in tilemap.cellBounds.allPositionsWithin) //makes all tiles have a color according to their designated protection
        {
            if (!tileDataDict.TryGetValue(tilePosition, out TileData tileData))
            {
                // Create new tile data if not found
                tileData = new TileData();
                tileDataDict[tilePosition] = tileData;
            }
            if (tilemap.HasTile(tilePosition))
            {

                if (tileData.isProtected)
                {
                    // Cyan marks protected land and gray marks all other tiles. In this mode ocean
                    // and unprotected land look the same.
                    tilemap.SetColor(tilePosition, Color.cyan);
                }
                else
                {
                    tilemap.SetColor(tilePosition, Color.gray);
                }
            }
        }
    }

    /**
     * Takes a kingdomIndex and a tileColor and sets the color of all tiles with that kingdomIndex to that color.
     */ 
    public void RecolorKingdomOwnedTiles(int kingdomIndex, Color tileColor)
    {
        // Goes through the dictionary rather than the bounds, so any stored position with this
        // kingdom is recoloured.
        foreach (var tile in tileDataDict)
        {
            var position = tile.Key;
            var tileData = tile.Value;
            if (tileData.kingdomIndex == kingdomIndex)
            {
                tileData.tileColor = tileColor; // access TileData for tile color updates
                tilemap.SetColor(position, tileColor); // visual update
            }
        }
    }

    public void NameCity()
    {
        fortName.text = cityNameInput.text;
        nameCity.SetActive(false);
        // This stores the centred world position from the last PlaceCity, not the cell position,
        // and the loader later instantiates markers at this location.
        forts.Add(new Forts { location = cityPosition, name = fortName.text });
        
        // Clears the field so the next city prompt starts empty.
        cityNameInput.text = null;

        card.nextTurn = true; // increses the counter on which cards are shown
        esc.enabled = true;
        card.isBuilt = true; // disables the build forts card until unlocked again
        
        // Keeping the handle lets the next PlaceCity stop this coroutine.
        brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
    }

    /**
     * Assigns a tile to a kingdom, origin and leader and colors it by its kingdom
     */ 
    public void SetTileOwner(Vector3Int position, int kingdomIndex, int originIndex, int leaderIndex)
    {
        // Rejects indexes outside kingdomNames before kingdomColors is indexed. The check assumes
        // both lists have the same length.
        if (kingdomIndex < 0 || kingdomIndex >= kingdomNames.Count)
        {
            Debug.LogWarning("Kingdom index out of bounds!");
            return;
        }
        // Make sure the tile has data in the dictionary
        if (!tileDataDict.TryGetValue(position, out TileData tile))
        {
            tile = new TileData();
            tileDataDict[position] = tile;  // Store the new tile data
        }
        // Update the tile data
        tile.originIndex = originIndex;
        tile.kingdomIndex = kingdomIndex;
        tile.tileColor = kingdomColors[kingdomIndex];
        tile.leaderIndex = leaderIndex;

        // Update the visual color of the tile based on the kingdom
        tilemap.SetColor(position, tile.tileColor);
    }

    /**
     * Hands all tiles of the defeated kingdom to the uniting kingdom
     */ 
    public void MergeOriginKingdoms(int defeatedIndex, int kingdomIndex, int originIndex, int leaderIndex)
    {
        foreach (var pos in tilemap.cellBounds.allPositionsWithin) // use the entire map
        {
            if (tileDataDict.TryGetValue(pos, out TileData tileData)) // use only the TileData data
            {
                // Only tiles inside cellBounds that have stored data are moved to the new kingdom.
                // Every kingdom and origin colour comes from kingdomIndex through SetTileOwner.
                if (tileData.kingdomIndex == defeatedIndex)
                {
                    tileData.originIndex = originIndex;
                    tileData.kingdomIndex = kingdomIndex;
                    SetTileOwner(pos, kingdomIndex, originIndex, leaderIndex);
                    tilemap.SetColor(pos, kingdomColors[kingdomIndex]);
                }
            }
        }
        // Ends the uniting state, records that a union happened, and advances the card turn.
        card.isUniting = false;
        card.hasUnited = true;
        card.nextTurn = true;
    }

    /**
     * Counts the tiles held by a kingdom
     */
    public int CountKingdomOwnedTiles(int kingdomIndex)
    {
        int count = 0;
        // Tiles that never received data count for no kingdom. With the default index, unclaimed
        // tiles are counted as well.
        foreach (TileData tileData in tileDataDict.Values) // use only the TileData data
        {
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    count++;
            }
        }
        return count;
    }

         /*
      * Loads the baseline for first time game setup
      */
    public void Start()
    {
        modeText.text = "Political Mode";
        // Loading happens first so the terrain pass below can fill in tiles the save lacks. The
        // load is cleared afterwards so it is applied only once.
        if (SessionData.loadedGameData != null)
        {
            LoadGameAppData(SessionData.loadedGameData);
            SessionData.loadedGameData = null; // Reset after applying load
        }

        // Terrain data go here for first time use
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            if (tilemap.HasTile(position))
            {
                Color tileColor = tilemap.GetColor(position);
                if (!tileDataDict.TryGetValue(position, out TileData landData))
                {
                    // Create new tile data if not found
                    landData = new TileData();
                    tileDataDict[position] = landData;
                }
                // Terrain is read from the tile colours painted in the editor. A loaded mountain
                // has already been recoloured, so its saved terrainIndex is kept.
                if (tileColor == Color.white) { landData.terrainIndex = 0; }// grass = 0, ocean = 1, mountain = 2
                if (tileColor == Color.gray) { landData.terrainIndex = 1; }
                if (tileColor == Color.black) { landData.terrainIndex = 2; tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color); }
            }
        }
    }

    /**
     * Colors the map by kingdom, showing the terrain where no kingdom holds the tile.
     */ 
    public void politicalMode()
    {
        modeText.text = "Political Mode";
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(position, out TileData tileData))
            {
                // Create new tile data if not found
                tileData = new TileData();
                tileDataDict[position] = tileData;
            }
            if (tilemap.HasTile(position))
            {
                // Index 0 means no kingdom, and the tile falls back to its terrain colour.
                if (tileData.kingdomIndex >= 1)
                {
                    tilemap.SetColor(position, kingdomColors[tileData.kingdomIndex]);
                }
                else
                {
                    if (tileData.terrainIndex == 0) { tilemap.SetColor(position, Color.white); }
                    if (tileData.terrainIndex == 1) { tilemap.SetColor(position, Color.gray); }
                    if (tileData.terrainIndex == 2) { tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color); }
                }
            }

        }
    }
    
    /**
     * Colors the map by origin, showing the terrain where no origin is set.
     */ 
    public void originMode()
    {
        modeText.text = "Origin Mode";
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(position, out TileData tileData))
            {
                // Create new tile data if not found
                tileData = new TileData();
                tileDataDict[position] = tileData;
            }
            if (tilemap.HasTile(position))
            {
                // Index 0 means no origin, and the tile shows its terrain colour the same way
                // political mode does.
                if (tileData.originIndex >= 1)
                {
                    tilemap.SetColor(position, originColors[tileData.originIndex]);
                }
                else
                {
                    if (tileData.terrainIndex == 0) { tilemap.SetColor(position, Color.white); }
                    if (tileData.terrainIndex == 1) { tilemap.SetColor(position, Color.gray); }
                    if (tileData.terrainIndex == 2) { tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color); }
                }
            }

        }
    }
}
