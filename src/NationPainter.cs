/*
 * Turns mouse input into territory changes on a tile map and drives the inspector panel for the
 * nation under the cursor. Update moves a tinted brush sprite with the mouse, refreshes the cell
 * under it, and keeps the colorPower bar and the brush size in step with input. The coroutines
 * read that shared state. HandleSelectionRoutine inspects or selects a nation while card.nextTurn
 * is set, and the painting routines spend colorPower to give tiles inside a round brush to
 * selectedNation through tileMan. When colorPower runs out, a painting routine sets card.nextTurn,
 * clears the selection and stores a new selection routine in currCoroutine. The button handlers
 * edit the picked nation's name, leader or color, or merge it with the selected nation, writing
 * into tileMan's per-nation arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using App.Strings;

public class NationPainter : MonoBehaviour
{

    /// <summary>
    /// Nation shown in the inspector; every name, leader and color edit writes into tileMan's
    /// arrays at this index.
    /// </summary>
    public int pickedNation = 1;
    /// <summary>
    /// Nation that painting and city placement act for; 0 means none, and Update derives
    /// nationSelected from it every frame.
    /// </summary>
    public int selectedNation;
    /// <summary>
    /// Origin of the last inspected tile; painting stamps it on claimed tiles, and the trait
    /// routine charges 2 extra for tiles of another origin.
    /// </summary>
    public int selectedOrigin;
    public int selectedLeader;
    /// <summary>
    /// Origin passed to MergeOriginKingdoms when uniting; the selection handlers copy
    /// selectedOrigin into it, and uniting resets it to 0.
    /// </summary>
    public int unitingOrigin;
    public int pickedLeader;

    public bool nationSelected;
    /// <summary>
    /// Painting budget: each claimed tile subtracts from it, and reaching 0 or below ends the turn.
    /// </summary>
    public float colorPower;
    public float maxPower;
    /// <summary>
    /// Value maxPower falls back to whenever colorPower is used up, so the bar scale restarts at
    /// 1000.
    /// </summary>
    public float normalPower = 1000f;

    public NationGame card;

    public Image colorBar;
    public Vector3 mousePos;
    public Tilemap tilemap;
    public MapController tileMan;
    public Camera cam;

    public Vector3 mouseWorldPos;
    public Vector3Int tilePos;

    /// <summary>
    /// Only tiles whose kingdom index equals this value are repainted by PaintTerritoryRoutine.
    /// </summary>
    public int splitNation;
    public bool isUniting;

    //inspector of a tile
    public Image[] inspectorColor;
    public TMP_Text inspectorName;
    public TMP_Text inspectorOrigin;
    public TMP_Text tileCountInspector;
    public TMP_Text inspectorLeader;

    public GameObject inspectorObject;
    /// <summary>
    /// Tile count of pickedNation, refreshed only when a tile is left-clicked in
    /// HandleSelectionRoutine.
    /// </summary>
    public int tileCount;

    public TMP_Text traitText;

    //uniting stuff
    public GameObject uniteButton;

    public TMP_InputField editNameInput;
    public TMP_InputField editLeaderInput;

    public GameObject colorEditor; //set this game object to active when edit color button is pressed

    public colorPicker colPic;

    public bool isEditingName;
    public bool isEditingLeader;
    public bool isEditingColor;

    /// <summary>
    /// Diameter of the round brush in cells; only 1, 5 and 10 are set by the brush methods.
    /// </summary>
    public float brushSize = 1f;


    /// <summary>
    /// Handle the painting routines stop before they start HandleSelectionRoutine, which is then
    /// stored back here.
    /// </summary>
    public Coroutine currCoroutine;

    /// <summary>
    /// Toggles name editing: opening loads the current name into the input, and closing saves the
    /// input text into kingdomNames and shows it in the label.
    /// </summary>
    public void editNationNameButton()
    {
        isEditingName = !isEditingName;

        if (isEditingName)
        {

            editNameInput.text = tileMan.kingdomNames[pickedNation];

            inspectorName.gameObject.SetActive(false);
            editNameInput.gameObject.SetActive(true);

        }
        else
        {
            inspectorName.gameObject.SetActive(true);
            editNameInput.gameObject.SetActive(false);

            // The name is written to whichever nation pickedNation holds when the edit closes, so
            // inspecting another nation mid-edit changes the target.
            tileMan.kingdomNames[pickedNation] = editNameInput.text;

            inspectorName.text = tileMan.kingdomNames[pickedNation];
            editNameInput.text = null;

        }

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Same open-and-save toggle as editNationNameButton, reading and writing
    /// kingdomNames[pickedNation].
    /// </summary>
    public void ToggleNameEditor()
    {
        isEditingName = !isEditingName;

        if (isEditingName)
        {

            editNameInput.text = tileMan.kingdomNames[pickedNation];

            inspectorName.gameObject.SetActive(false);
            editNameInput.gameObject.SetActive(true);

        }
        else
        {
            inspectorName.gameObject.SetActive(true);
            editNameInput.gameObject.SetActive(false);

            tileMan.kingdomNames[pickedNation] = editNameInput.text;

            inspectorName.text = tileMan.kingdomNames[pickedNation];
            editNameInput.text = null;

        }
    }

    /// <summary>
    /// Saves the typed name and closes the editor whatever isEditingName was, so a later toggle
    /// starts by opening again.
    /// </summary>
    public void ConfirmNationName()
    {
        tileMan.kingdomNames[pickedNation] = editNameInput.text;
        editNameInput.text = null;
        inspectorName.text = tileMan.kingdomNames[pickedNation];

        isEditingName = false;
        inspectorName.gameObject.SetActive(true);
        editNameInput.gameObject.SetActive(false);

    }

    /// <summary>
    /// Makes the inspected nation the painting nation; the next Update sees selectedNation &gt; 0
    /// and keeps nationSelected true.
    /// </summary>
    public void ApplyPickedNation()
    {
        selectedNation = pickedNation;
        unitingOrigin = selectedOrigin;
        nationSelected = true;
        inspectorObject.SetActive(false);
    }

    /// <summary>
    /// Places a city on each frame the left button is held over a tile owned by selectedNation, so
    /// one cell can receive repeated PlaceCity calls while the button stays down.
    /// </summary>
    public IEnumerator ClaimTilesRoutine()
    {
        while (true)
        {
            // GetMouseButton is true for every held frame, unlike GetMouseButtonDown, and
            // card.nextTurn blocks placement during the selection phase.
            if (Input.GetMouseButton(0) && !card.nextTurn)
            {
                Vector3Int v = tilemap.WorldToCell(cam.ScreenToWorldPoint(Input.mousePosition));


                if (tilemap.HasTile(v) && tileMan.tileDataDict.TryGetValue(v, out TileData tile))
                {

                    if (selectedNation == tile.kingdomIndex)
                    {
                        tileMan.PlaceCity(v);

                    }
                }



            }
            yield return null;
        }
    }
    /// <summary>
    /// Runs before the coroutines resume each frame, so tilePos here is the cell
    /// HandleSelectionRoutine reads in the same frame.
    /// </summary>
    void Update()
    {
        mouseWorldPos = cam.ScreenToWorldPoint(Input.mousePosition);

        tilePos = tilemap.WorldToCell(mouseWorldPos);

        Vector3 centerPos = tilemap.GetCellCenterWorld(tilePos);
        transform.position = centerPos;

        // The brush sprite takes the selected nation's color; with selectedNation 0 it takes
        // whatever color kingdomColors holds at index 0.
        gameObject.GetComponent<SpriteRenderer>().color = tileMan.kingdomColors[selectedNation];
        //BIG TIME FOR COLOR POWER!
        colorBar.fillAmount = colorPower / maxPower;

        //make the brush move with the mouse
        mousePos = Input.mousePosition;
        // The brush follows the mouse point flattened to z = 0 so it stays in the tilemap plane.
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0f;
        transform.position = mousePos;

        colorBar.color = tileMan.kingdomColors[selectedNation];

        //when this happens when you have a colorless nation, color power doesn't exist.
        if (colorPower > maxPower)
        {
            // Stretching maxPower keeps the fill ratio at or below 1: with colorPower 1500 the bar
            // scale becomes 1500 and shows full, and after spending 750 it shows half.
            maxPower = colorPower;
        }
        if (colorPower <= 0)
        {
            // A painting stroke can push colorPower below zero within one frame, so it is clamped
            // here and the scale resets to normalPower.
            colorPower = 0f;
            maxPower = normalPower;
        }

        // Recomputed every frame, so setting nationSelected elsewhere only lasts while
        // selectedNation stays above 0.
        if (selectedNation > 0)
        {
            nationSelected = true;
        }
        else
        {
            nationSelected = false;
        }

        //BRUSH SIZE ADJUSTMENT
        if (Input.GetKey(KeyCode.Alpha1))
        {
            // GetKey fires on every held frame; the sizes are idempotent, so holding a key simply
            // reapplies the same size.
            smallBrush();
        }
        if (Input.GetKey(KeyCode.Alpha2))
        {
            mediumBrush();
        }
        if (Input.GetKey(KeyCode.Alpha3))
        {
            bigBrush();
        }


    }
    /// <summary>
    /// Toggles the color editor; closing it commits colPic.currColor to the picked nation and
    /// repaints that nation's tiles.
    /// </summary>
    public void editColorButton()
    {
        isEditingColor = !isEditingColor;

        if (isEditingColor)
        {
            colorEditor.SetActive(true);
        }
        else
        {
            colorEditor.SetActive(false);


            // The color is stored before RecolorKingdomOwnedTiles runs, so the recolor and the
            // next Update brush tint both use the new value.
            tileMan.kingdomColors[pickedNation] = colPic.currColor;


            Color c = tileMan.kingdomColors[pickedNation];
            // Color is a struct, so lowering alpha on this copy tints only the inspector swatches
            // and leaves the stored kingdom color opaque.
            c.a = 0.80f;
            for (int i = 0; i < inspectorColor.Length; i++)
            {
                inspectorColor[i].color = c;

            }

            tileMan.RecolorKingdomOwnedTiles(pickedNation, tileMan.kingdomColors[pickedNation]);



        }


    }
    /// <summary>
    /// Same effect as ApplyPickedNation; HandleSelectionRoutine calls it on right-click.
    /// </summary>
    public void selectNation()
    {

        selectedNation = pickedNation;
        unitingOrigin = selectedOrigin;

        nationSelected = true;
        inspectorObject.SetActive(false);
    }

    /// <summary>
    /// Repaints tiles of kingdom splitNation inside the brush to selectedNation at a flat cost of 1
    /// each, until colorPower is used up.
    /// </summary>
    public IEnumerator PaintTerritoryRoutine()
    {
        while (true)
        {
            // Frames spent with the pointer over UI do nothing, so clicks on panels do not paint
            // the map behind them.
            if (EventSystem.current.IsPointerOverGameObject())
            {
                yield return null;
                continue;
            }

            print("PAINT!");

            //paint!
            if (Input.GetMouseButton(0) && colorPower > 0 && !card.nextTurn && nationSelected)
            {
                // Brush center cell, from the cam field rather than Camera.main.
                Vector3Int u = tilemap.WorldToCell(cam.ScreenToWorldPoint(Input.mousePosition));

                //code for square brush
                for (int x = -Mathf.FloorToInt(brushSize / 2f); x <= Mathf.FloorToInt(brushSize / 2f); x++)
                {
                    for (int y = -Mathf.FloorToInt(brushSize / 2f); y <= Mathf.FloorToInt(brushSize / 2f); y++)
                    {
                        Vector3Int v = new Vector3Int(u.x + x, u.y + y, u.z);

                        // The square loop is cut to a disc: for brushSize 5 the offsets run −2..2
                        // with radius 2.5, so (2,1) at about 2.24 is painted and (2,2) at about
                        // 2.83 is not, giving 21 cells; size 1 gives only the center.
                        if (Mathf.Sqrt(x * x + y * y) <= brushSize / 2f && tilemap.HasTile(v) && tileMan.tileDataDict.TryGetValue(v, out TileData tile))
                        {

                            //de extension
                            if (splitNation == tile.kingdomIndex)
                            {

                                // colorPower is only checked before the stroke, so one stroke can
                                // claim more tiles than the remaining power and leave it negative.
                                tileMan.SetTileOwner(v, selectedNation, selectedOrigin, pickedLeader);

                                colorPower--;
                            }
                        }
                    }
                }
            }

                // Checked every frame, even with no click, so starting this routine with no power
                // ends the turn at once.
                if (colorPower <= 0)
                {
                    card.nextTurn = true;
                    nationSelected = false;
                    selectedNation = 0;
                    // currCoroutine is replaced before yield break ends this loop, so the handle
                    // points at the running selection routine.
                    StopCoroutine(currCoroutine);
                    currCoroutine = StartCoroutine(HandleSelectionRoutine());
                    yield break;
                }
                else
                    yield return null;
        }
    }

    /// <summary>
    /// Diameter 10 covers offsets −5..5 within radius 5, so (3,4) is painted and (4,4) is not; the
    /// sprite scale only changes the brush visual.
    /// </summary>
    public void bigBrush()
    {
        brushSize = 10f;
        gameObject.transform.localScale = new Vector3(25f, 25f, 1f);
    }
    /// <summary>
    /// Claims tiles inside the round brush that selectedNation does not already own, charging each
    /// tile a cost built from origin, ownership and the nation's leader and terrain traits.
    /// </summary>
    public IEnumerator PaintWithTraitsRoutine()
    {

        while (true)
        {
            if (EventSystem.current.IsPointerOverGameObject())
            {
                yield return null;
                continue;
            }

            print("BUCKET OR WHAT");
            //bucket fill basically
            if (Input.GetMouseButton(0) && colorPower > 0 && !card.nextTurn && nationSelected)
            {
                Vector3Int u = tilemap.WorldToCell(cam.ScreenToWorldPoint(Input.mousePosition));



                for (int x = -Mathf.FloorToInt(brushSize / 2f); x <= Mathf.FloorToInt(brushSize / 2f); x++)
                {
                    for (int y = -Mathf.FloorToInt(brushSize / 2f); y <= Mathf.FloorToInt(brushSize / 2f); y++)
                    {


                        Vector3Int v = new Vector3Int(u.x + x, u.y + y, u.z);

                        if (Mathf.Sqrt(x * x + y * y) <= brushSize / 2f && tilemap.HasTile(v) && tileMan.tileDataDict.TryGetValue(v, out TileData tile))
                        {

                            // Tiles already owned by selectedNation are skipped and cost nothing.
                            if (selectedNation != tile.kingdomIndex)
                            {

                        colorPower += 0;
                        if (tile.originIndex == selectedOrigin)
                                {
                                    colorPower -= 0;
                                }
                                // Tiles of another origin add 2 to the cost; the +0 and −0 lines
                                // leave the budget unchanged.
                                if (tile.originIndex != selectedOrigin)
                                {
                                    colorPower -= 2;
                                }


                                // Costs for kingdom 0 tiles: AGRESSIVE 0, PASSIVE 2, SNOOPY,
                                // CONQUEROR or EXTROVERT 1; any other trait string adds nothing.
                                if (tile.kingdomIndex == 0)
                                {
                                    if (tileMan.leaderTraits[selectedNation] == "AGRESSIVE")
                                    {
                                        colorPower -= 0;
                                    }

	                            if (tileMan.leaderTraits[selectedNation] == "PASSIVE")
						{
							colorPower -= 2;
						}
                                    if (tileMan.leaderTraits[selectedNation] == "SNOOPY" || tileMan.leaderTraits[selectedNation] == "CONQUEROR" || tileMan.leaderTraits[selectedNation] == "EXTROVERT")
                                    {
                                        colorPower -= 1;
                                    }
                                }
                                // Costs for another nation's tile: SNOOPY 1, CONQUEROR 4,
                                // AGRESSIVE, PASSIVE or EXTROVERT 3.
                                if (tile.kingdomIndex > 0)
                                {
                                    if (tileMan.leaderTraits[selectedNation] == "SNOOPY")
                                    {
                                        colorPower -= 1;
                                    }
                                    if (tileMan.leaderTraits[selectedNation] == "CONQUEROR")
                                    {
                                        colorPower -= 4;
                                    }
                                    if (tileMan.leaderTraits[selectedNation] == "AGRESSIVE" || tileMan.leaderTraits[selectedNation] == "PASSIVE" || tileMan.leaderTraits[selectedNation] == "EXTROVERT")
                                    {
                                        colorPower -= 3;
                                    }
                                    // Protected tiles add 8; for example, a PASSIVE, MOUNTAINEER
                                    // nation taking a protected foreign tile of another origin on
                                    // terrain 2 pays 2 + 3 + 8 + 3 = 16.
                                    if (tile.isProtected)
                                    {
                                        colorPower -= 8;
                                    }
                                }

                                // Terrain costs by index 0/1/2: MOUNTAINEER 1/2/3, TUNDRAMEN
                                // 2/1/2, GUSHER 3/2/1; other terrain indexes or traits add
                                // nothing, so an AGRESSIVE nation can take a same-origin kingdom 0
                                // tile for free.
                                if (tile.terrainIndex == 0)
                                {
                                    if (tileMan.terrainTraits[selectedNation] == "MOUNTAINEER")
                                    {
                                        colorPower -= 1;
                                    }
                                    if (tileMan.terrainTraits[selectedNation] == "TUNDRAMEN")
                                    {
                                        colorPower -= 2;
                                    }
                                    if (tileMan.terrainTraits[selectedNation] == "GUSHER")
                                    {
                                        colorPower -= 3;
                                    }
                                }
                                if (tile.terrainIndex == 1)
                                {
                                    if (tileMan.terrainTraits[selectedNation] == "MOUNTAINEER")
                                    {
                                        colorPower -= 2;
                                    }
                                    if (tileMan.terrainTraits[selectedNation] == "TUNDRAMEN")
                                    {
                                        colorPower -= 1;
                                    }
                                    if (tileMan.terrainTraits[selectedNation] == "GUSHER")
                                    {
                                        colorPower -= 2;
                                    }
                                }
                                if (tile.terrainIndex == 2)
                                {
                                    if (tileMan.terrainTraits[selectedNation] == "MOUNTAINEER")
                                    {
                                        colorPower -= 3;
                                    }
                                    if (tileMan.terrainTraits[selectedNation] == "TUNDRAMEN")
                                    {
                                        colorPower -= 2;
                                    }
                                    if (tileMan.terrainTraits[selectedNation] == "GUSHER")
                                    {
                                        colorPower -= 1;
                                    }
                                }


                                // The tile is claimed after its cost is charged, even when that
                                // cost takes colorPower below zero.
                                tileMan.SetTileOwner(v, selectedNation, selectedOrigin, pickedLeader);

                            }
                        }

                    }
                }


            }
            // Same turn handoff as PaintTerritoryRoutine: mark the next turn, clear the selection
            // and switch to the selection routine.
            if (colorPower <= 0)
            {
                card.nextTurn = true;
                nationSelected = false;
                selectedNation = 0;
                StopCoroutine(currCoroutine);
                currCoroutine = StartCoroutine(HandleSelectionRoutine());
                yield break;
            }
            else
                yield return null;
        }

    }

    /// <summary>
    /// Same effect as ApplyPickedNation.
    /// </summary>
    public void ChooseNation()
    {
        selectedNation = pickedNation;
        unitingOrigin = selectedOrigin;

        nationSelected = true;
        inspectorObject.SetActive(false);
    }

    /// <summary>
    /// The leader name is stored under the nation index, the one the inspector shows.
    /// </summary>
    public void ConfirmLeaderName()
    {
        tileMan.leaderNames[pickedNation] = editLeaderInput.text;
        editLeaderInput.text = null;
        // The label shows a StringTable prefix followed by the stored name.
        inspectorLeader.text = StringTable.ghc() + tileMan.leaderNames[pickedNation];

        isEditingLeader = false;
        inspectorLeader.gameObject.SetActive(true);
        editLeaderInput.gameObject.SetActive(false);

    }

    /// <summary>
    /// Toggles leader editing like the name toggles, but writes into leaderNames[pickedNation] and
    /// labels it with its own StringTable prefix.
    /// </summary>
    public void ToggleLeaderEditor()
    {
        isEditingLeader = !isEditingLeader;
        if (isEditingLeader)
        {
            editLeaderInput.text = tileMan.leaderNames[pickedNation];
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);

        }
        else
        {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);

            tileMan.leaderNames[pickedNation] = editLeaderInput.text;
            inspectorLeader.text = StringTable.ghf() + tileMan.leaderNames[pickedNation];
            editLeaderInput.text = null;

        }
    }

    /// <summary>
    /// Saves and closes the leader editor regardless of its current state.
    /// </summary>
    public void FinishLeaderEdit()
    {
        tileMan.leaderNames[pickedNation] = editLeaderInput.text;
        editLeaderInput.text = null;
        inspectorLeader.text = StringTable.ghg() + tileMan.leaderNames[pickedNation];

        isEditingLeader = false;
        inspectorLeader.gameObject.SetActive(true);
        editLeaderInput.gameObject.SetActive(false);

    }

    /// <summary>
    /// Diameter 5 covers 21 cells, as traced in PaintTerritoryRoutine.
    /// </summary>
    public void mediumBrush()
    {
        brushSize = 5f;
        gameObject.transform.localScale = new Vector3(15f, 15f, 1f);
    }

    /// <summary>
    /// Same leader toggle, with its own StringTable prefix on the label.
    /// </summary>
    public void ToggleLeaderNameEditor()
    {
        isEditingLeader = !isEditingLeader;
        if (isEditingLeader)
        {
            editLeaderInput.text = tileMan.leaderNames[pickedNation];
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);

        }
        else
        {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);

            tileMan.leaderNames[pickedNation] = editLeaderInput.text;
            inspectorLeader.text = StringTable.ghh() + tileMan.leaderNames[pickedNation];
            editLeaderInput.text = null;

        }
    }


    /// <summary>
    /// Runs while card.nextTurn is set: left-click fills the inspector for the clicked nation, and
    /// right-click makes it the painting nation unless a union is in progress.
    /// </summary>
    public IEnumerator HandleSelectionRoutine()
    {
        while (true)
        {

            //can't click on UI cause it messes with it
            if (EventSystem.current.IsPointerOverGameObject())
            {
                // Skipping UI frames keeps clicks on inspector buttons from re-inspecting the tile
                // beneath them.
                yield return null;
                continue;
            }

            print("WHen the next turn happens");

            //left click inspection to tiles during the player's turn, right click to select tile
            if (Input.GetMouseButtonDown(0) && card.nextTurn)
            {

                // tilePos comes from this frame's Update, and GetMouseButtonDown limits the work
                // to the press frame.
                if (tilemap.HasTile(tilePos) && tileMan.tileDataDict.TryGetValue(tilePos, out TileData tile))
                {
                    if (tile.kingdomIndex != 0)
                    {
                        pickedNation = tile.kingdomIndex;
                        selectedOrigin = tile.originIndex;
                        pickedLeader = tile.leaderIndex;
                        // selectedLeader takes the nation selected before this click; the uniting
                        // handlers pass it to MergeOriginKingdoms.
                        selectedLeader = selectedNation;
                        inspectorObject.SetActive(true);

                        // The count is taken once per click and does not follow later painting.
                        tileCount = tileMan.CountKingdomOwnedTiles(pickedNation);

                        tileCountInspector.text = StringTable.gha() + tileCount.ToString();


                        //color inspector
                        Color c = tile.tileColor;
                        // Swatches use the tile's own color at 80% alpha.
                        c.a = 0.80f;
                        for (int i = 0; i < inspectorColor.Length; i++)
                        {
                            inspectorColor[i].color = c;
                        }
                        inspectorName.text = tileMan.kingdomNames[pickedNation];
                        inspectorOrigin.text = StringTable.ghb() + tileMan.originNames[selectedOrigin];
                        // The leader name and the traits are indexed by the nation, as the leader
                        // editors store them.
                        inspectorLeader.text = StringTable.ghc() + tileMan.leaderNames[pickedNation];

                        traitText.text = StringTable.ghd() + tileMan.leaderTraits[pickedNation] + StringTable.ghe() + tileMan.terrainTraits[pickedNation];

                    }

                    else
                    {
                        // Clicking a kingdom 0 tile hides the inspector and drops any open name
                        // edit without saving it; the leader editor is left as it is.
                        inspectorObject.SetActive(false);


                        isEditingName = false;
                        inspectorName.gameObject.SetActive(true);
                        editNameInput.gameObject.SetActive(false);

                        editNameInput.text = null;


                    }
                }

            }


            // card.isUniting blocks right-click selection until a uniting handler clears it.
            if (Input.GetMouseButtonDown(1) && card.nextTurn && !card.isUniting)
            {
                if (tilemap.HasTile(tilePos) && tileMan.tileDataDict.TryGetValue(tilePos, out TileData tile))
                {

                    if (tile.kingdomIndex != 0)
                    {

                        pickedNation = tile.kingdomIndex;
                        selectedOrigin = tile.originIndex;
                        pickedLeader = tile.leaderIndex;

                        // Read before selectNation overwrites selectedNation, so it keeps the
                        // previous nation.
                        selectedLeader = selectedNation;
                        selectNation();
                    }
                }

            }
            yield return null;
        }

    }

    /// <summary>
    /// Same effect as ApplyPickedNation.
    /// </summary>
    public void SelectNationFromTile()
    {
        selectedNation = pickedNation;
        unitingOrigin = selectedOrigin;

        nationSelected = true;
        inspectorObject.SetActive(false);
    }

    /// <summary>
    /// Merges the picked nation with the selected one, using the origin and leader captured at
    /// selection, then clears the selection so the next Update turns nationSelected off.
    /// </summary>
    public void CompleteUniting()
    {
        tileMan.MergeOriginKingdoms(pickedNation, selectedNation, unitingOrigin, selectedLeader);

        inspectorObject.SetActive(false);
        uniteButton.SetActive(false);
        // Zeroing both values means a repeated press passes origin 0 and nation 0 to
        // MergeOriginKingdoms.
        unitingOrigin = 0;
        selectedNation = 0;


        // Clearing this re-enables right-click selection in HandleSelectionRoutine.
        card.isUniting = false;
    }

    //can't do a general one because Unity's event system doesn't like passing parameters in buttons???
    public void editLeaderButton()
    {
        // Same leader toggle, labeled with the same prefix ConfirmLeaderName uses.
        isEditingLeader = !isEditingLeader;
        if (isEditingLeader)
        {
            editLeaderInput.text = tileMan.leaderNames[pickedNation];
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);

        }
        else
        {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);

            tileMan.leaderNames[pickedNation] = editLeaderInput.text;
            inspectorLeader.text = StringTable.ghc() + tileMan.leaderNames[pickedNation];
            editLeaderInput.text = null;

        }

    }

    /// <summary>
    /// Same merge-and-reset sequence as CompleteUniting.
    /// </summary>
    public void uniteNations()
    {
        tileMan.MergeOriginKingdoms(pickedNation, selectedNation, unitingOrigin, selectedLeader);

        inspectorObject.SetActive(false);
        uniteButton.SetActive(false);
        unitingOrigin = 0;
        selectedNation = 0;


        card.isUniting = false;

    }

    /// <summary>
    /// Same open-and-save name toggle as editNationNameButton.
    /// </summary>
    public void ToggleNationNameInput()
    {
        isEditingName = !isEditingName;

        if (isEditingName)
        {

            editNameInput.text = tileMan.kingdomNames[pickedNation];

            inspectorName.gameObject.SetActive(false);
            editNameInput.gameObject.SetActive(true);

        }
        else
        {
            inspectorName.gameObject.SetActive(true);
            editNameInput.gameObject.SetActive(false);

            tileMan.kingdomNames[pickedNation] = editNameInput.text;

            inspectorName.text = tileMan.kingdomNames[pickedNation];
            editNameInput.text = null;

        }

    }
    /// <summary>
    /// Same effect as ApplyPickedNation.
    /// </summary>
    public void SelectNationByClick()
    {
        selectedNation = pickedNation;
        unitingOrigin = selectedOrigin;

        nationSelected = true;
        inspectorObject.SetActive(false);
    }

    /// <summary>
    /// Same open-and-save name toggle as editNationNameButton.
    /// </summary>
    public void ToggleNationNameMode()
    {
        isEditingName = !isEditingName;

        if (isEditingName)
        {

            editNameInput.text = tileMan.kingdomNames[pickedNation];

            inspectorName.gameObject.SetActive(false);
            editNameInput.gameObject.SetActive(true);

        }
        else
        {
            inspectorName.gameObject.SetActive(true);
            editNameInput.gameObject.SetActive(false);

            tileMan.kingdomNames[pickedNation] = editNameInput.text;

            inspectorName.text = tileMan.kingdomNames[pickedNation];
            editNameInput.text = null;

        }
    }

    /// <summary>
    /// Same open-and-save name toggle as editNationNameButton.
    /// </summary>
    public void ToggleNameEditState()
    {
        isEditingName = !isEditingName;

        if (isEditingName)
        {

            editNameInput.text = tileMan.kingdomNames[pickedNation];

            inspectorName.gameObject.SetActive(false);
            editNameInput.gameObject.SetActive(true);

        }
        else
        {
            inspectorName.gameObject.SetActive(true);
            editNameInput.gameObject.SetActive(false);

            tileMan.kingdomNames[pickedNation] = editNameInput.text;

            inspectorName.text = tileMan.kingdomNames[pickedNation];
            editNameInput.text = null;

        }
    }

    /// <summary>
    /// Saves and closes the leader editor like FinishLeaderEdit, with its own label prefix.
    /// </summary>
    public void CommitLeaderName()
    {
        tileMan.leaderNames[pickedNation] = editLeaderInput.text;
        editLeaderInput.text = null;
        inspectorLeader.text = StringTable.ghi() + tileMan.leaderNames[pickedNation];

        isEditingLeader = false;
        inspectorLeader.gameObject.SetActive(true);
        editLeaderInput.gameObject.SetActive(false);

    }
    /// <summary>
    /// Same leader toggle, with its own StringTable prefix on the label.
    /// </summary>
    public void ToggleLeaderEditMode()
    {
        isEditingLeader = !isEditingLeader;
        if (isEditingLeader)
        {
            editLeaderInput.text = tileMan.leaderNames[pickedNation];
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);

        }
        else
        {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);

            tileMan.leaderNames[pickedNation] = editLeaderInput.text;
            inspectorLeader.text = StringTable.ghj() + tileMan.leaderNames[pickedNation];
            editLeaderInput.text = null;

        }
    }

    /// <summary>
    /// Diameter 1 gives floor(0.5) = 0, so only the cell under the cursor is painted.
    /// </summary>
    public void smallBrush()
    {
        brushSize = 1f;
        gameObject.transform.localScale = new Vector3(5f, 5f, 1f);
    }

    /// <summary>
    /// Same merge-and-reset sequence as CompleteUniting.
    /// </summary>
    public void ConfirmUniting()
    {
        tileMan.MergeOriginKingdoms(pickedNation, selectedNation, unitingOrigin, selectedLeader);

        inspectorObject.SetActive(false);
        uniteButton.SetActive(false);
        unitingOrigin = 0;
        selectedNation = 0;


        card.isUniting = false;
    }
}
