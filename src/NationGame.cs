/*
 * Runs the turn loop of a nation-painting map game as a Unity MonoBehaviour. Draw (called from
 * Update on Space, or directly) checks its gate flags, picks a card from allCards by weight and
 * counts a turn. Depending on the card's name it then adds paint power to the NationPainter, opens
 * the new-nation name panel, starts a unite or selection step, rerolls a leader, or starts tile
 * claiming. NewNation completes the new-nation and split cards by appending one entry to each of
 * the MapController's per-kingdom lists and pointing the painter at that new index.
 * ApplyBasicCardEffects reapplies the stored card without drawing, and Start picks the leader-name
 * pool from the active scene.
 */
using System.Collections.Generic;
using App.Strings;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Public fields are Unity-serialized, so the scene references below (brush, cardText, inputName,
/// NewNationInput, colPic, tileMan, turnText) are expected to be assigned in the Inspector; the
/// methods use them directly. State moves between methods through the flag fields, not through
/// parameters or return values.
/// </summary>
public class NationGame : MonoBehaviour
{
    /// <summary>
    /// Painter whose power pool (colorPower, maxPower), selection state (selectedNation,
    /// nationSelected, splitNation, pickedLeader, selectedOrigin) and coroutines this class drives.
    /// Only one routine handle is kept, in brush.currCoroutine, and every branch that starts a
    /// routine overwrites it.
    /// </summary>
    public NationPainter brush;
    /// <summary>
    /// Name of the last drawn card; Update, NewNation and ApplyBasicCardEffects all branch on it.
    /// Because it starts as StringTable.p(), those methods take the p-card path before the first
    /// Draw.
    /// </summary>
    public string cardName = StringTable.p();
    public int prevCard;
    public TMP_Text cardText;
    /// <summary>
    /// Gate for Draw, which does nothing unless this is true. Most card branches clear it. Within
    /// this class it is set back to true only in the r branch of ApplyBasicCardEffects, when
    /// isBuilt is true.
    /// </summary>
    public bool nextTurn;
    public TMP_InputField inputName;
    /// <summary>
    /// Name-entry panel. The p, m and n cards show it. NewNation hides it, and Update also hides it
    /// on every frame while isCreated is true.
    /// </summary>
    public GameObject NewNationInput;
    public colorPicker colPic;
    public MapController tileMan;
    /// <summary>
    /// Read by NewNation to choose between founding a fresh nation (false) and carving one out of
    /// brush.splitNation (true). The m and n cards set it; the other painting cards clear it.
    /// </summary>
    public bool isSplitting = false;
    /// <summary>
    /// While true, Draw is blocked and Update skips the ready prompt. In this class it is set only
    /// by the o card when more than two kingdoms exist.
    /// </summary>
    public bool isUniting = false;
    /// <summary>
    /// Scratch value: owned-tile count of the selected or split nation, recomputed right before
    /// each use.
    /// </summary>
    public int tileCount;
    /// <summary>
    /// Incremented once per Draw that passes its gate, before the card is picked; Update shows it
    /// every frame.
    /// </summary>
    public int turnCount;
    public TMP_Text turnText;
    /// <summary>
    /// False while a p, m or n card waits for a name, true once NewNation has run.
    /// ApplyBasicCardEffects uses it to decide between reopening the panel and continuing with
    /// painting or selection.
    /// </summary>
    public bool isCreated;
    /// <summary>
    /// Reset to false by every Draw that passes its gate; only the r branch of
    /// ApplyBasicCardEffects reads it.
    /// </summary>
    public bool isBuilt;
    /// <summary>
    /// Reset by every Draw that passes its gate; the o branch of ApplyBasicCardEffects reads it to
    /// decide whether the unite button stays visible.
    /// </summary>
    public bool hasUnited;
    /// <summary>
    /// Leader-name pool that Start fills according to the scene. Picks are uniform by index, so a
    /// name listed twice is twice as likely.
    /// </summary>
    public List<string> leaderName;
    /// <summary>
    /// Active scene name, captured in Start and compared against the scene keys there.
    /// </summary>
    public string map;
    /// <summary>
    /// Card pool for PickWeightedCard. A card's chance is its weight divided by the sum of all
    /// weights, so a weight of 0 means it is never drawn.
    /// </summary>
    public List<Card> allCards = new();

    /// <summary>
    /// Trait pool picked uniformly by index, so repeated entries act as weights. The first entry
    /// appears once and each of the next five appears six times, 31 entries in all: 1/31 for the
    /// first and 6/31 for each of the others.
    /// </summary>
    public List<string> leaderTrait = new()
    {
        StringTable.gdz(),
        StringTable.gea(),
        StringTable.geb(),
        StringTable.gec(),
        StringTable.ged(),
        StringTable.gee(),
        StringTable.gea(),
        StringTable.geb(),
        StringTable.gec(),
        StringTable.ged(),
        StringTable.gee(),
        StringTable.gea(),
        StringTable.geb(),
        StringTable.gec(),
        StringTable.ged(),
        StringTable.gee(),
        StringTable.gea(),
        StringTable.geb(),
        StringTable.gec(),
        StringTable.ged(),
        StringTable.gee(),
        StringTable.gea(),
        StringTable.geb(),
        StringTable.gec(),
        StringTable.ged(),
        StringTable.gee(),
        StringTable.gea(),
        StringTable.geb(),
        StringTable.gec(),
        StringTable.ged(),
        StringTable.gee(),
    };

    /// <summary>
    /// The last entry is listed twice, so a uniform pick gives it 2 in 4 (one half) and each of the
    /// first two 1 in 4.
    /// </summary>
    public List<string> terrainTrait = new()
    {StringTable.gef(), StringTable.geg(), StringTable.geh(), StringTable.geh()};

    /// <summary>
    /// Starts a turn. It needs nextTurn true, a nation selected on the painter and no unite in
    /// progress. It resets the per-turn flags, counts the turn, picks a weighted card, stops the
    /// painter's running routine and runs the branch whose StringTable name matches the card.
    /// Painting cards add to colorPower and start PaintWithTraitsRoutine. The p, m and n cards only
    /// open the name panel; NewNation does their painting. Other cards start selection, unite or
    /// claiming routines.
    /// </summary>
    public void Draw()
    {
        // Update calls Draw on every Space press, so this gate is what stops a second draw while a
        // card is still being played out.
        if (nextTurn == true && brush.nationSelected == true && isUniting == false)
        {
            cardName = null;
            // Cleared here so that, for the new card, ApplyBasicCardEffects sees fresh unite and
            // build state rather than values left from the previous turn.
            hasUnited = false;
            isBuilt = false;
            // Counted before the pick, so the turn number rises even if the card does nothing
            // further.
            turnCount++;
            // PickWeightedCard returns null when no card's running total passes the roll, for
            // example with an empty pool or all weights zero.
            Card card = PickWeightedCard();
            cardName = card.cardName;
            // Stops whatever the painter was running so the routine started below does not run
            // alongside it. Branches that start a routine store the new handle, so the next Draw
            // can stop that one in turn. The p, m and n branches start nothing and leave the old
            // handle in place.
            brush.StopCoroutine(brush.currCoroutine);
            // Full-power card: adds all of maxPower plus a bonus of one per five owned tiles. The
            // amount is added to any power left over, not assigned.
            if (card.cardName == StringTable.j())
            {
                isSplitting = false;
                cardText.text = StringTable.gdq();
                nextTurn = false;
                // Integer division drops the remainder from the bonus: 23 tiles give 23 / 5 = 4,
                // and 4 tiles give 0.
                tileCount = tileMan.CountKingdomOwnedTiles(brush.selectedNation);
                // Example with maxPower 10 and 23 owned tiles: 10 + 4 = 14 is added to colorPower.
                brush.colorPower += brush.maxPower + (tileCount / 5);
                brush.currCoroutine = brush.StartCoroutine(brush.PaintWithTraitsRoutine());
            }
            if (card.cardName == StringTable.k())
            {
                isSplitting = false;
                cardText.text = StringTable.gdr();
                nextTurn = false;
                tileCount = tileMan.CountKingdomOwnedTiles(brush.selectedNation);
                // Half power plus the same tile bonus. With maxPower 10 and 23 tiles this adds 5 +
                // 4 = 9. Since maxPower / 2f is floating point, an odd maxPower gives a fractional
                // amount.
                brush.colorPower += brush.maxPower / 2f + (tileCount / 5);
                brush.currCoroutine = brush.StartCoroutine(brush.PaintWithTraitsRoutine());
            }
            if (card.cardName == StringTable.l())
            {
                isSplitting = false;
                cardText.text = StringTable.gds();
                nextTurn = false;
                tileCount = tileMan.CountKingdomOwnedTiles(brush.selectedNation);
                // Quarter power plus the tile bonus. With maxPower 10 and 23 tiles this adds 2.5 +
                // 4 = 6.5.
                brush.colorPower += brush.maxPower / 4f + (tileCount / 5);
                brush.currCoroutine = brush.StartCoroutine(brush.PaintWithTraitsRoutine());
            }
            // New-nation card: only opens the name panel. Power and painting are granted later by
            // NewNation, and isSplitting is cleared so NewNation founds a fresh nation.
            if (card.cardName == StringTable.p())
            {
                isCreated = false;
                isSplitting = false;
                cardText.text = StringTable.gdt();
                // Clears the previous entry so the last nation's name is not offered again.
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                nextTurn = false;
            }
            // Split card: NewNation will carve the new nation out of the current one and give it
            // half of that nation's tile count as power.
            if (card.cardName == StringTable.m())
            {
                isCreated = false;
                cardText.text = StringTable.gdu();
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                nextTurn = false;
                isSplitting = true;
                // Must be captured now: NewNation later points selectedNation at the newly added
                // kingdom, after which the source index would be lost.
                brush.splitNation = brush.selectedNation;
            }
            // Same flow as the previous split card, but NewNation grants a quarter of the source's
            // tile count instead of half.
            if (card.cardName == StringTable.n())
            {
                isCreated = false;
                cardText.text = StringTable.gdv();
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                nextTurn = false;
                isSplitting = true;
                brush.splitNation = brush.selectedNation;
            }
            // Unite card. It needs more than two entries in kingdomNames, that is at least three;
            // with fewer it falls back to a plain full-power paint.
            if (card.cardName == StringTable.o())
            {
                if (tileMan.kingdomNames.Count > 2)
                {
                    // Unlike the other branches, nextTurn is left unchanged here; setting
                    // isUniting is what blocks further Draw calls and the ready prompt.
                    isUniting = true;
                    cardText.text = StringTable.gdw();
                    brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
                    brush.uniteButton.SetActive(true);
                }
                else
                {
                    // Fallback when a unite is not possible: adds all of maxPower without the tile
                    // bonus that the full-power card gives, then paints.
                    isSplitting = false;
                    cardText.text = StringTable.gdq();
                    brush.colorPower += brush.maxPower;
                    nextTurn = false;
                    brush.currCoroutine = brush.StartCoroutine(brush.PaintWithTraitsRoutine());
                }
            }
            // Leader card: rerolls the leader name, leader trait and terrain trait at
            // brush.pickedLeader, then drops the current selection so the player chooses a nation
            // again.
            if (card.cardName == StringTable.q())
            {
                cardText.text = StringTable.gdx();
                // The int overload of Random.Range excludes its upper bound, so the index always
                // falls in 0..Count-1. The same index is written in all three lists, keeping them
                // aligned for that leader.
                tileMan.leaderNames[brush.pickedLeader] = leaderName[Random.Range(0, leaderName.Count)];
                tileMan.leaderTraits[brush.pickedLeader] = leaderTrait[Random.Range(0, leaderTrait.Count)];
                tileMan.terrainTraits[brush.pickedLeader] = terrainTrait[Random.Range(0, terrainTrait.Count)];
                // With nationSelected false, Draw stays blocked until the painter selects a nation
                // again. Update meanwhile shows the leader-specific prompt, because cardName still
                // matches this card.
                brush.selectedNation = 0;
                brush.nationSelected = false;
                brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
            }
            // Claim card: clears nextTurn and hands control to the painter's tile-claiming
            // routine.
            if (card.cardName == StringTable.r())
            {
                cardText.text = StringTable.gdy();
                nextTurn = false;
                brush.currCoroutine = brush.StartCoroutine(brush.ClaimTilesRoutine());
            }
        }
    }

    /// <summary>
    /// Runs every frame: refreshes the turn label, keeps the name panel hidden once a nation is
    /// created, chooses the prompt text while a new turn is allowed, and forwards Space presses to
    /// Draw.
    /// </summary>
    private void Update()
    {
        // Rebuilt every frame, so a change to turnCount shows up on the next frame with no
        // separate refresh call.
        turnText.text = StringTable.bj() + turnCount.ToString();
        if (isCreated == true)
        {
            // Repeated each frame while isCreated holds, so anything else that shows the panel is
            // undone on the following frame; the p, m and n cards clear isCreated first, so they
            // can show it.
            NewNationInput.gameObject.SetActive(false);
        }
        if (nextTurn == true)
        {
            // Three prompt cases. A nation is selected and no unite is running: the ready-to-draw
            // text. No nation is selected and the last card was the leader card: its own prompt.
            // No nation is selected after any other card: the general prompt. When a nation is
            // selected but a unite is running, the text is left as it was.
            if (brush.nationSelected == true && isUniting == false)
            {
                cardText.text = StringTable.bk();
            }
            if (brush.nationSelected == false)
            {
                if (cardName == StringTable.q())
                {
                    cardText.text = StringTable.bl();
                }
                else
                {
                    cardText.text = StringTable.bm();
                }
            }
        }
        // Draw does its own gating, so pressing Space at the wrong time simply does nothing.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Draw();
        }
    }

    /// <summary>
    /// Completes a p, m or n card once a name has been entered. It appends one entry to each of the
    /// MapController's kingdom lists, so when those lists start out the same length, index i still
    /// describes the same kingdom in each. Then it either founds the nation with full power or
    /// starts painting it out of brush.splitNation. Finally it points the painter at the new
    /// entries and sets isCreated.
    /// </summary>
    public void NewNation()
    {
        // A fresh leader name and traits are drawn for every new nation, from the pools set up in
        // Start and in the field initializers.
        tileMan.leaderNames.Add(leaderName[Random.Range(0, leaderName.Count)]);

        tileMan.leaderTraits.Add(leaderTrait[Random.Range(0, leaderTrait.Count)]);

        tileMan.terrainTraits.Add(terrainTrait[Random.Range(0, terrainTrait.Count)]);
        // The kingdom name is taken from the input field as it stands at the moment of the call.
        tileMan.kingdomNames.Add(inputName.text);
        NewNationInput.gameObject.SetActive(false);
        // The colour is the picker's current colour at this moment; it is read only once, here.
        tileMan.kingdomColors.Add(colPic.currColor);
        brush.nationSelected = true;
        // Fresh nation: it is also recorded as an origin, receives all of maxPower (without the
        // tile bonus) and starts painting with traits.
        if (isSplitting == false)
        {
            tileMan.originNames.Add(inputName.text);
            tileMan.originColors.Add(colPic.currColor);
            brush.colorPower += brush.maxPower;
            brush.currCoroutine = brush.StartCoroutine(brush.PaintWithTraitsRoutine());
            // Read after the Add above, so this is the index of the origin just recorded.
            brush.selectedOrigin = tileMan.originNames.Count - 1;
        }
        else
        {
            // Split: power comes from the source nation's owned tiles rather than from maxPower.
            tileCount = tileMan.CountKingdomOwnedTiles(brush.splitNation);
            // Integer division: with 23 source tiles the m card adds 23 / 2 = 11, and the n card
            // adds 23 / 4 = 5. If cardName matches neither, no power is added but painting still
            // starts.
            if (cardName == StringTable.m())
            {
                brush.colorPower += tileCount / 2;
            }
            if (cardName == StringTable.n())
            {
                brush.colorPower += tileCount / 4;
            }
            // Split nations paint with PaintTerritoryRoutine rather than PaintWithTraitsRoutine.
            brush.currCoroutine = brush.StartCoroutine(brush.PaintTerritoryRoutine());
        }
        // Both indices are taken after the Adds above, so they point at the entries just appended.
        // Moving these lines above the Adds would point the painter at the previous kingdom.
        brush.pickedLeader = tileMan.leaderNames.Count - 1;
        brush.selectedNation = tileMan.kingdomNames.Count - 1;
        // Lets Update hide the panel, and makes ApplyBasicCardEffects continue rather than reopen
        // the name entry.
        isCreated = true;
    }

    /// <summary>
    /// Roulette-wheel pick. It sums all weights, rolls a float in 0..total, then walks the list
    /// adding each weight until the running total passes the roll. Example with weights 1, 3 and 6:
    /// the total is 10, a roll of 4.2 passes neither 1 nor 4, but passes 10, so the third card is
    /// returned. The result is null when no running total passes the roll.
    /// </summary>
    public Card PickWeightedCard()
    {
        float calcWeight = 0;
        foreach (Card card in allCards)
        {
            calcWeight += card.weight;
        }
        // Because calcWeight is a float, this calls the float overload of Random.Range.
        float ballRoll = Random.Range(0, calcWeight);
        float score = 0;
        foreach (Card card in allCards)
        {
            score += card.weight;
            // The strict comparison means a zero-weight card can never be returned: it leaves
            // score unchanged, and the roll already failed to fall below that value on the
            // previous card (or at 0, for the first card).
            if (ballRoll < score)
            {
                return card;
            }
        }
        return null;
    }

    /// <summary>
    /// Replays the effect of the card already stored in cardName, without drawing, counting a turn
    /// or stopping the current routine. Painting cards add no power here: they keep painting while
    /// colorPower is above 0 and otherwise return to selection. The p, m and n cards reopen the
    /// name panel until isCreated is set, then continue. The o fallback is the only path here that
    /// adds power.
    /// </summary>
    public void ApplyBasicCardEffects()
    {
        if (cardName == StringTable.j())
        {
            isSplitting = false;
            cardText.text = StringTable.gdq();
            // The two checks split the range at 0, so exactly one of the two routines is started.
            if (brush.colorPower > 0)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.PaintWithTraitsRoutine());
            }
            if (brush.colorPower <= 0)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
            }
        }
        if (cardName == StringTable.k())
        {
            isSplitting = false;
            cardText.text = StringTable.gdr();
            if (brush.colorPower > 0)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.PaintWithTraitsRoutine());
            }
            if (brush.colorPower <= 0)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
            }
        }
        if (cardName == StringTable.l())
        {
            isSplitting = false;
            cardText.text = StringTable.gds();
            if (brush.colorPower > 0)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.PaintWithTraitsRoutine());
            }
            if (brush.colorPower <= 0)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
            }
        }
        // Until NewNation has run, the panel is shown again with a cleared field. After it has
        // run, the panel is hidden, the new nation is marked selected and painting continues or
        // selection resumes.
        if (cardName == StringTable.p())
        {
            if (isCreated == false)
            {
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
            }
            else if (isCreated == true)
            {
                NewNationInput.gameObject.SetActive(false);
                brush.nationSelected = true;
                if (brush.colorPower > 0)
                {
                    brush.currCoroutine = brush.StartCoroutine(brush.PaintWithTraitsRoutine());
                }
                if (brush.colorPower <= 0)
                {
                    brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
                }
            }
            // Cleared after either path, so a later NewNation on this card founds a fresh nation
            // rather than a split.
            isSplitting = false;
            cardText.text = StringTable.gdt();
        }
        if (cardName == StringTable.m())
        {
            cardText.text = StringTable.gdu();
            // Set before either path, so a NewNation triggered from here still takes its split
            // path.
            isSplitting = true;
            if (isCreated == false)
            {
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                // The source is captured again only when the panel is reopened, while
                // selectedNation still refers to the nation being split.
                brush.splitNation = brush.selectedNation;
            }
            else if (isCreated == true)
            {
                NewNationInput.gameObject.SetActive(false);
                brush.nationSelected = true;
                if (brush.colorPower > 0)
                {
                    // Continues the split with PaintTerritoryRoutine, the same routine NewNation
                    // starts for splits.
                    brush.currCoroutine = brush.StartCoroutine(brush.PaintTerritoryRoutine());
                }
                if (brush.colorPower <= 0)
                {
                    brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
                }
            }
        }
        if (cardName == StringTable.n())
        {
            // Same handling as the previous split card; the two differ only in the power NewNation
            // grants.
            cardText.text = StringTable.gdv();
            isSplitting = true;
            if (isCreated == false)
            {
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                brush.splitNation = brush.selectedNation;
            }
            else if (isCreated == true)
            {
                NewNationInput.gameObject.SetActive(false);
                brush.nationSelected = true;
                if (brush.colorPower > 0)
                {
                    brush.currCoroutine = brush.StartCoroutine(brush.PaintTerritoryRoutine());
                }
                if (brush.colorPower <= 0)
                {
                    brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
                }
            }
        }
        if (cardName == StringTable.o())
        {
            // Same more-than-two-kingdoms test as Draw. The selection routine restarts on every
            // call, while the unite button's visibility follows hasUnited.
            if (tileMan.kingdomNames.Count > 2)
            {
                isUniting = true;
                cardText.text = StringTable.gdw();
                brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
                // The button stays available until hasUnited becomes true, and is then hidden on
                // the next call.
                if (hasUnited == false)
                {
                    brush.uniteButton.SetActive(true);
                }
                else
                {
                    brush.uniteButton.SetActive(false);
                }
            }
            else
            {
                // Each call that reaches this fallback adds maxPower again: with maxPower 10, two
                // calls add 20 in total.
                isSplitting = false;
                cardText.text = StringTable.gdq();
                brush.colorPower += brush.maxPower;
                brush.currCoroutine = brush.StartCoroutine(brush.PaintWithTraitsRoutine());
            }
        }
        // Unlike Draw's leader branch, this one also clears nextTurn before returning to nation
        // selection.
        if (cardName == StringTable.q())
        {
            brush.selectedNation = 0;
            nextTurn = false;
            brush.nationSelected = false;
            brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
        }
        // Once isBuilt is true, the next turn is allowed and selection resumes; until then,
        // claiming restarts with nextTurn held false.
        if (cardName == StringTable.r())
        {
            // The two checks cover true and false, so exactly one of them runs.
            if (isBuilt == true)
            {
                nextTurn = true;
                brush.currCoroutine = brush.StartCoroutine(brush.HandleSelectionRoutine());
            }
            if (isBuilt == false)
            {
                cardText.text = StringTable.gdy();
                nextTurn = false;
                brush.currCoroutine = brush.StartCoroutine(brush.ClaimTilesRoutine());
            }
        }
    }

    /// <summary>
    /// Fills the leader-name pool according to the active scene name. The checks are separate ifs,
    /// so a later match would replace an earlier one; if no scene key matches, leaderName is left
    /// as it was.
    /// </summary>
    void Start()
    {
        // Read once at start-up, so the pool does not change for the life of this component.
        map = SceneManager.GetActiveScene().name;
        // Each scene key selects its own name list. Names are picked uniformly by index, so a name
        // listed twice in one pool is twice as likely there.
        if (map == StringTable.bn())
        {
            // The list is replaced outright rather than appended to, so names from the serialized
            // value do not mix in.
            leaderName = new()
            {
                StringTable.bo(),
                StringTable.bp(),
                StringTable.bq(),
                StringTable.br(),
                StringTable.bs(),
                StringTable.bt(),
                StringTable.bu(),
                StringTable.bv(),
                StringTable.bw(),
                StringTable.bx(),
                StringTable.by(),
                StringTable.bz(),
                StringTable.ca(),
                StringTable.cb(),
                StringTable.cc(),
                StringTable.cd(),
                StringTable.ce(),
                StringTable.cf(),
                StringTable.cg(),
                StringTable.ch(),
                StringTable.ci(),
                StringTable.cj(),
                StringTable.ck(),
                StringTable.cl(),
                StringTable.cm(),
                StringTable.cn(),
                StringTable.co(),
                StringTable.cp(),
                StringTable.cq(),
                StringTable.cr(),
                StringTable.cs(),
                StringTable.ct(),
                StringTable.cu(),
                StringTable.cv(),
                StringTable.cw(),
                StringTable.cx(),
                StringTable.cy(),
                StringTable.cz(),
                StringTable.da(),
                StringTable.db(),
                StringTable.dc(),
                StringTable.dd(),
                StringTable.de(),
                StringTable.df(),
                StringTable.dg(),
                StringTable.dh(),
                StringTable.di(),
                StringTable.dj(),
                StringTable.dk(),
                StringTable.dl(),
                StringTable.dm(),
                StringTable.dn(),
                StringTable.@do(),
                StringTable.dp(),
                StringTable.dq(),
                StringTable.dr(),
                StringTable.ds(),
                StringTable.dt(),
                StringTable.du(),
                StringTable.dv(),
            };
        }
        // This pool lists StringTable.fd() twice, so that name has double weight here. It also
        // shares names with other pools, such as StringTable.ch() and StringTable.bx().
        if (map == StringTable.dw())
        {
            leaderName = new()
            {
                StringTable.dx(),
                StringTable.dy(),
                StringTable.dz(),
                StringTable.ea(),
                StringTable.eb(),
                StringTable.ec(),
                StringTable.ed(),
                StringTable.ee(),
                StringTable.ef(),
                StringTable.eg(),
                StringTable.eh(),
                StringTable.ei(),
                StringTable.ej(),
                StringTable.ek(),
                StringTable.el(),
                StringTable.em(),
                StringTable.en(),
                StringTable.eo(),
                StringTable.ep(),
                StringTable.eq(),
                StringTable.er(),
                StringTable.es(),
                StringTable.et(),
                StringTable.eu(),
                StringTable.ev(),
                StringTable.ew(),
                StringTable.ex(),
                StringTable.ey(),
                StringTable.ez(),
                StringTable.fa(),
                StringTable.ch(),
                StringTable.fb(),
                StringTable.fc(),
                StringTable.fd(),
                StringTable.fe(),
                StringTable.ff(),
                StringTable.fg(),
                StringTable.fh(),
                StringTable.fi(),
                StringTable.fj(),
                StringTable.fk(),
                StringTable.fl(),
                StringTable.fm(),
                StringTable.fn(),
                StringTable.fo(),
                StringTable.fp(),
                StringTable.fq(),
                StringTable.fr(),
                StringTable.fs(),
                StringTable.ft(),
                StringTable.fu(),
                StringTable.fv(),
                StringTable.fw(),
                StringTable.fx(),
                StringTable.fy(),
                StringTable.fz(),
                StringTable.ga(),
                StringTable.gb(),
                StringTable.gc(),
                StringTable.gd(),
                StringTable.ge(),
                StringTable.gf(),
                StringTable.gg(),
                StringTable.gh(),
                StringTable.gi(),
                StringTable.gj(),
                StringTable.gk(),
                StringTable.gl(),
                StringTable.gm(),
                StringTable.fd(),
                StringTable.gn(),
                StringTable.go(),
                StringTable.gp(),
                StringTable.gq(),
                StringTable.gr(),
                StringTable.gs(),
                StringTable.gt(),
                StringTable.gu(),
                StringTable.gv(),
                StringTable.gw(),
                StringTable.gx(),
                StringTable.gy(),
                StringTable.gz(),
                StringTable.ha(),
                StringTable.hb(),
                StringTable.hc(),
                StringTable.hd(),
                StringTable.he(),
                StringTable.hf(),
                StringTable.hg(),
                StringTable.hh(),
                StringTable.hi(),
                StringTable.hj(),
                StringTable.hk(),
                StringTable.hl(),
                StringTable.hm(),
                StringTable.hn(),
                StringTable.ho(),
                StringTable.hp(),
                StringTable.hq(),
                StringTable.hr(),
                StringTable.hs(),
                StringTable.cg(),
                StringTable.ht(),
                StringTable.hu(),
                StringTable.dd(),
                StringTable.hv(),
                StringTable.hw(),
                StringTable.hx(),
                StringTable.hy(),
                StringTable.hz(),
                StringTable.ia(),
                StringTable.ck(),
                StringTable.ib(),
                StringTable.ic(),
                StringTable.id(),
                StringTable.ie(),
                StringTable.@if(),
                StringTable.ds(),
                StringTable.ig(),
                StringTable.ih(),
                StringTable.ii(),
                StringTable.ij(),
                StringTable.ik(),
                StringTable.il(),
                StringTable.im(),
                StringTable.@in(),
                StringTable.io(),
                StringTable.ip(),
                StringTable.iq(),
                StringTable.ir(),
                StringTable.@is(),
                StringTable.it(),
                StringTable.iu(),
                StringTable.iv(),
                StringTable.iw(),
                StringTable.ix(),
                StringTable.iy(),
                StringTable.iz(),
                StringTable.bx(),
                StringTable.ja(),
                StringTable.jb(),
                StringTable.jc(),
                StringTable.jd(),
                StringTable.je(),
            };
        }
        // This pool's list is built the same way, with a new list replacing the old one;
        // StringTable.nx() appears in it twice.
        if (map == StringTable.jf())
        {
            leaderName = new()
            {
                StringTable.jg(),
                StringTable.jh(),
                StringTable.ji(),
                StringTable.jj(),
                StringTable.jk(),
                StringTable.jl(),
                StringTable.jm(),
                StringTable.jn(),
                StringTable.jo(),
                StringTable.jp(),
                StringTable.jq(),
                StringTable.jr(),
                StringTable.js(),
                StringTable.jt(),
                StringTable.ju(),
                StringTable.jv(),
                StringTable.jw(),
                StringTable.jx(),
                StringTable.jy(),
                StringTable.jz(),
                StringTable.ka(),
                StringTable.kb(),
                StringTable.kc(),
                StringTable.kd(),
                StringTable.ke(),
                StringTable.kf(),
                StringTable.kg(),
                StringTable.kh(),
                StringTable.ki(),
                StringTable.kj(),
                StringTable.kk(),
                StringTable.kl(),
                StringTable.km(),
                StringTable.kn(),
                StringTable.ko(),
                StringTable.kp(),
                StringTable.kq(),
                StringTable.kr(),
                StringTable.ks(),
                StringTable.kt(),
                StringTable.ku(),
                StringTable.kv(),
                StringTable.kw(),
                StringTable.kx(),
                StringTable.ky(),
                StringTable.kz(),
                StringTable.la(),
                StringTable.lb(),
                StringTable.lc(),
                StringTable.ld(),
                StringTable.le(),
                StringTable.lf(),
                StringTable.lg(),
                StringTable.lh(),
                StringTable.li(),
                StringTable.lj(),
                StringTable.lk(),
                StringTable.ll(),
                StringTable.lm(),
                StringTable.ln(),
                StringTable.lo(),
                StringTable.lp(),
                StringTable.lq(),
                StringTable.lr(),
                StringTable.ls(),
                StringTable.lt(),
                StringTable.lu(),
                StringTable.lv(),
                StringTable.lw(),
                StringTable.lx(),
                StringTable.ly(),
                StringTable.lz(),
                StringTable.ma(),
                StringTable.mb(),
                StringTable.mc(),
                StringTable.md(),
                StringTable.me(),
                StringTable.mf(),
                StringTable.mg(),
                StringTable.mh(),
                StringTable.mi(),
                StringTable.mj(),
                StringTable.mk(),
                StringTable.ml(),
                StringTable.mm(),
                StringTable.mn(),
                StringTable.mo(),
                StringTable.mp(),
                StringTable.mq(),
                StringTable.mr(),
                StringTable.ms(),
                StringTable.mt(),
                StringTable.mu(),
                StringTable.mv(),
                StringTable.mw(),
                StringTable.mx(),
                StringTable.my(),
                StringTable.mz(),
                StringTable.na(),
                StringTable.nb(),
                StringTable.nc(),
                StringTable.nd(),
                StringTable.ne(),
                StringTable.nf(),
                StringTable.ng(),
                StringTable.nh(),
                StringTable.ni(),
                StringTable.nj(),
                StringTable.nk(),
                StringTable.nl(),
                StringTable.nm(),
                StringTable.nn(),
                StringTable.no(),
                StringTable.np(),
                StringTable.nq(),
                StringTable.nr(),
                StringTable.ns(),
                StringTable.nt(),
                StringTable.nu(),
                StringTable.nv(),
                StringTable.nw(),
                StringTable.nx(),
                StringTable.ny(),
                StringTable.nz(),
                StringTable.oa(),
                StringTable.ob(),
                StringTable.nx(),
                StringTable.oc(),
                StringTable.od(),
                StringTable.oe(),
                StringTable.of(),
                StringTable.og(),
                StringTable.oh(),
                StringTable.oi(),
                StringTable.oj(),
                StringTable.ok(),
                StringTable.ol(),
                StringTable.om(),
                StringTable.on(),
                StringTable.oo(),
                StringTable.op(),
                StringTable.oq(),
                StringTable.@or(),
                StringTable.os(),
                StringTable.ot(),
                StringTable.ou(),
                StringTable.ov(),
                StringTable.ow(),
                StringTable.ox(),
                StringTable.oy(),
                StringTable.oz(),
                StringTable.pa(),
                StringTable.pb(),
                StringTable.pc(),
                StringTable.pd(),
                StringTable.pe(),
                StringTable.pf(),
                StringTable.pg(),
                StringTable.ph(),
                StringTable.pi(),
                StringTable.pj(),
                StringTable.pk(),
                StringTable.pl(),
                StringTable.pm(),
                StringTable.pn(),
                StringTable.po(),
                StringTable.pp(),
                StringTable.pq(),
                StringTable.pr(),
                StringTable.ps(),
                StringTable.pt(),
                StringTable.pu(),
                StringTable.pv(),
                StringTable.pw(),
                StringTable.ff(),
                StringTable.px(),
                StringTable.py(),
                StringTable.pz(),
                StringTable.qa(),
                StringTable.fg(),
                StringTable.qb(),
                StringTable.qc(),
                StringTable.qd(),
                StringTable.eh(),
                StringTable.qe(),
                StringTable.qf(),
                StringTable.qg(),
                StringTable.fh(),
                StringTable.qh(),
                StringTable.qi(),
                StringTable.qj(),
                StringTable.qk(),
                StringTable.ql(),
                StringTable.qm(),
                StringTable.qn(),
                StringTable.qo(),
                StringTable.qp(),
                StringTable.py(),
                StringTable.qq(),
                StringTable.qr(),
                StringTable.qs(),
                StringTable.qd(),
                StringTable.qt(),
                StringTable.qu(),
                StringTable.qv(),
                StringTable.fj(),
                StringTable.qw(),
                StringTable.qx(),
                StringTable.qy(),
                StringTable.qz(),
                StringTable.ra(),
                StringTable.rb(),
                StringTable.rc(),
                StringTable.rd(),
                StringTable.re(),
                StringTable.rf(),
                StringTable.rg(),
                StringTable.rh(),
                StringTable.ri(),
                StringTable.rj(),
                StringTable.rk(),
                StringTable.rl(),
                StringTable.rd(),
                StringTable.rm(),
                StringTable.rn(),
                StringTable.ro(),
                StringTable.rp(),
                StringTable.rq(),
                StringTable.rr(),
                StringTable.rs(),
                StringTable.rt(),
                StringTable.ru(),
            };
        }
        // This pool reuses names from the others, for example StringTable.bp() and
        // StringTable.bq() from the first pool, and repeats some, such as StringTable.px(), which
        // raises their odds.
        if (map == StringTable.rv())
        {
            leaderName = new()
            {
                StringTable.rw(),
                StringTable.rx(),
                StringTable.ry(),
                StringTable.rz(),
                StringTable.sa(),
                StringTable.sb(),
                StringTable.sc(),
                StringTable.sd(),
                StringTable.se(),
                StringTable.sf(),
                StringTable.sg(),
                StringTable.sh(),
                StringTable.si(),
                StringTable.sj(),
                StringTable.sk(),
                StringTable.sl(),
                StringTable.sm(),
                StringTable.sn(),
                StringTable.so(),
                StringTable.sp(),
                StringTable.sq(),
                StringTable.sr(),
                StringTable.ss(),
                StringTable.st(),
                StringTable.su(),
                StringTable.sv(),
                StringTable.sw(),
                StringTable.sx(),
                StringTable.sy(),
                StringTable.sz(),
                StringTable.ta(),
                StringTable.tb(),
                StringTable.tc(),
                StringTable.bp(),
                StringTable.bq(),
                StringTable.dg(),
                StringTable.td(),
                StringTable.cq(),
                StringTable.dd(),
                StringTable.bu(),
                StringTable.te(),
                StringTable.tf(),
                StringTable.tg(),
                StringTable.th(),
                StringTable.ti(),
                StringTable.tj(),
                StringTable.tk(),
                StringTable.tl(),
                StringTable.tm(),
                StringTable.tn(),
                StringTable.to(),
                StringTable.tp(),
                StringTable.tq(),
                StringTable.sr(),
                StringTable.tr(),
                StringTable.ts(),
                StringTable.tt(),
                StringTable.tu(),
                StringTable.tv(),
                StringTable.tw(),
                StringTable.tx(),
                StringTable.ty(),
                StringTable.dk(),
                StringTable.tz(),
                StringTable.ua(),
                StringTable.ub(),
                StringTable.uc(),
                StringTable.ud(),
                StringTable.ue(),
                StringTable.uf(),
                StringTable.ug(),
                StringTable.uh(),
                StringTable.ui(),
                StringTable.uj(),
                StringTable.tr(),
                StringTable.uk(),
                StringTable.ul(),
                StringTable.tv(),
                StringTable.tq(),
                StringTable.um(),
                StringTable.un(),
                StringTable.uo(),
                StringTable.up(),
                StringTable.uq(),
                StringTable.ur(),
                StringTable.us(),
                StringTable.ut(),
                StringTable.uu(),
                StringTable.uv(),
                StringTable.uw(),
                StringTable.ux(),
                StringTable.uy(),
                StringTable.uz(),
                StringTable.va(),
                StringTable.gy(),
                StringTable.ff(),
                StringTable.fd(),
                StringTable.gf(),
                StringTable.vb(),
                StringTable.gh(),
                StringTable.ge(),
                StringTable.gc(),
                StringTable.px(),
                StringTable.vc(),
                StringTable.vd(),
                StringTable.ve(),
                StringTable.vf(),
                StringTable.vg(),
                StringTable.vh(),
                StringTable.vi(),
                StringTable.vj(),
                StringTable.vk(),
                StringTable.vl(),
                StringTable.vm(),
                StringTable.fh(),
                StringTable.fj(),
                StringTable.eh(),
                StringTable.px(),
                StringTable.qh(),
                StringTable.vn(),
                StringTable.vo(),
                StringTable.vp(),
                StringTable.je(),
                StringTable.dx(),
                StringTable.dy(),
                StringTable.dz(),
                StringTable.ea(),
                StringTable.vq(),
                StringTable.eb(),
                StringTable.ec(),
                StringTable.vr(),
                StringTable.ed(),
                StringTable.vs(),
                StringTable.vt(),
                StringTable.vu(),
                StringTable.el(),
                StringTable.vv(),
                StringTable.vw(),
                StringTable.vx(),
                StringTable.vy(),
                StringTable.ep(),
                StringTable.en(),
                StringTable.vz(),
                StringTable.wa(),
                StringTable.wb(),
                StringTable.wc(),
                StringTable.wd(),
                StringTable.we(),
                StringTable.wf(),
                StringTable.wg(),
                StringTable.wh(),
                StringTable.wi(),
                StringTable.sy(),
                StringTable.wj(),
                StringTable.wk(),
                StringTable.wl(),
                StringTable.wm(),
                StringTable.wn(),
                StringTable.wo(),
                StringTable.wp(),
                StringTable.wq(),
                StringTable.wr(),
                StringTable.ws(),
                StringTable.wt(),
                StringTable.wu(),
                StringTable.wv(),
                StringTable.ww(),
                StringTable.wx(),
                StringTable.wy(),
                StringTable.wz(),
                StringTable.xa(),
                StringTable.xb(),
                StringTable.xc(),
                StringTable.xd(),
                StringTable.xe(),
                StringTable.xf(),
                StringTable.xg(),
                StringTable.xh(),
                StringTable.xi(),
                StringTable.xj(),
                StringTable.xk(),
                StringTable.xl(),
                StringTable.xm(),
                StringTable.cg(),
                StringTable.hu(),
                StringTable.ht(),
                StringTable.xn(),
                StringTable.xo(),
                StringTable.dd(),
                StringTable.xp(),
                StringTable.xq(),
                StringTable.hy(),
                StringTable.hz(),
                StringTable.ie(),
                StringTable.xr(),
                StringTable.ck(),
                StringTable.bo(),
                StringTable.ic(),
                StringTable.xs(),
                StringTable.un(),
                StringTable.@if(),
                StringTable.xt(),
                StringTable.xu(),
                StringTable.xv(),
                StringTable.xw(),
                StringTable.xx(),
                StringTable.xy(),
                StringTable.xz(),
                StringTable.ya(),
                StringTable.yb(),
                StringTable.yc(),
                StringTable.yd(),
                StringTable.ye(),
                StringTable.yf(),
                StringTable.yg(),
                StringTable.yh(),
                StringTable.yi(),
                StringTable.yj(),
                StringTable.yk(),
                StringTable.yl(),
                StringTable.ym(),
                StringTable.yn(),
                StringTable.yo(),
                StringTable.yp(),
                StringTable.wu(),
                StringTable.yq(),
                StringTable.yr(),
                StringTable.ys(),
                StringTable.yt(),
                StringTable.yu(),
                StringTable.yv(),
                StringTable.yw(),
                StringTable.yx(),
                StringTable.yy(),
                StringTable.yz(),
                StringTable.za(),
                StringTable.zb(),
                StringTable.zc(),
                StringTable.zd(),
                StringTable.ze(),
                StringTable.zf(),
                StringTable.zg(),
                StringTable.zh(),
                StringTable.hb(),
                StringTable.hc(),
                StringTable.zi(),
                StringTable.hh(),
                StringTable.zj(),
                StringTable.zk(),
                StringTable.zl(),
                StringTable.hj(),
                StringTable.hv(),
                StringTable.zm(),
                StringTable.hl(),
                StringTable.hm(),
                StringTable.hn(),
                StringTable.ho(),
                StringTable.hp(),
                StringTable.hq(),
                StringTable.hr(),
                StringTable.hs(),
                StringTable.gz(),
                StringTable.zn(),
                StringTable.zo(),
                StringTable.zp(),
                StringTable.zq(),
                StringTable.zr(),
                StringTable.zs(),
                StringTable.zt(),
                StringTable.zu(),
                StringTable.zv(),
                StringTable.zw(),
                StringTable.zx(),
                StringTable.zy(),
                StringTable.zv(),
                StringTable.zz(),
                StringTable.baa(),
                StringTable.bab(),
                StringTable.bac(),
                StringTable.bad(),
                StringTable.bae(),
                StringTable.baf(),
                StringTable.iw(),
                StringTable.bag(),
                StringTable.bah(),
                StringTable.bai(),
                StringTable.baj(),
                StringTable.hh(),
                StringTable.bak(),
                StringTable.bal(),
                StringTable.bam(),
                StringTable.ban(),
                StringTable.ch(),
                StringTable.bx(),
                StringTable.bao(),
                StringTable.ix(),
                StringTable.jc(),
                StringTable.bap(),
                StringTable.baq(),
                StringTable.bak(),
                StringTable.bal(),
                StringTable.jb(),
                StringTable.gr(),
                StringTable.go(),
                StringTable.bar(),
                StringTable.bas(),
                StringTable.bat(),
                StringTable.bau(),
                StringTable.bav(),
                StringTable.baw(),
                StringTable.bax(),
                StringTable.gv(),
                StringTable.bay(),
                StringTable.gx(),
                StringTable.vo(),
                StringTable.ff(),
                StringTable.gw(),
                StringTable.baz(),
                StringTable.bba(),
                StringTable.bbb(),
                StringTable.bbc(),
                StringTable.gz(),
            };
        }
        // This is the last scene key checked, so if several keys were equal its list would be the
        // one that stays.
        if (map == StringTable.bbd())
        {
            // As with the other pools, NewNation and the leader card draw from this list with a
            // uniform integer Random.Range index.
            leaderName = new()
            {
                StringTable.bbe(),
                StringTable.bbf(),
                StringTable.bbg(),
                StringTable.bbh(),
                StringTable.bbi(),
                StringTable.bbj(),
                StringTable.bbk(),
                StringTable.bbl(),
                StringTable.bbm(),
                StringTable.bbn(),
                StringTable.bbo(),
                StringTable.bbp(),
                StringTable.bbq(),
                StringTable.bbr(),
                StringTable.bbs(),
                StringTable.bbt(),
                StringTable.bbu(),
                StringTable.bbv(),
                StringTable.bbw(),
                StringTable.bbx(),
                StringTable.bby(),
                StringTable.bbz(),
                StringTable.bca(),
                StringTable.bcb(),
                StringTable.bcc(),
                StringTable.bcd(),
                StringTable.bce(),
                StringTable.bcf(),
                StringTable.bcg(),
                StringTable.bch(),
                StringTable.bci(),
                StringTable.bcj(),
                StringTable.bck(),
                StringTable.bcl(),
                StringTable.bcm(),
                StringTable.bcn(),
                StringTable.bco(),
                StringTable.bcp(),
                StringTable.bcq(),
                StringTable.bcr(),
                StringTable.bcs(),
                StringTable.bct(),
                StringTable.bcu(),
                StringTable.bcv(),
                StringTable.bcw(),
                StringTable.bcx(),
                StringTable.bcy(),
                StringTable.bcz(),
                StringTable.bda(),
                StringTable.bdb(),
                StringTable.bdc(),
                StringTable.bdd(),
                StringTable.bde(),
                StringTable.bdf(),
                StringTable.bdg(),
                StringTable.bdh(),
                StringTable.bdi(),
                StringTable.bdj(),
                StringTable.bdk(),
                StringTable.bdl(),
                StringTable.bdm(),
                StringTable.bdn(),
                StringTable.bdo(),
                StringTable.bdp(),
                StringTable.bdq(),
                StringTable.bdr(),
                StringTable.bds(),
                StringTable.bdt(),
                StringTable.bdu(),
                StringTable.bdv(),
            };
        }
    }
}
