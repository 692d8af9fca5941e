/*
 * Collects per-card weights and a drawing power from UI sliders and pushes them into the game in
 * one step. Each slider callback only copies its slider's value into a private field, so nothing
 * reaches the game until confirmWeights runs. confirmWeights then replaces the card list on the
 * game object with nine cards built from those fields. It also sets both brush powers to the
 * stored draw power. Fields never touched by a slider keep their initial values.
 */
using UnityEngine;
using UnityEngine.UI;
using App.Strings;

public class CardWeightPanel : MonoBehaviour
{
    public NationGame card;
    public NationPainter brush;
    public MenuController EscapeState;
    public Slider leSlider;
    public Slider meSlider;
    public Slider seSlider;
    public Slider sSlider;
    public Slider ssSlider;
    public Slider nnSlider;
    public Slider uSlider;
    public Slider nlSlider;
    public Slider bcSlider;
    public Slider drawSlider;
    public Scrollbar scroll;
    /// <summary>
    /// Copied into both maxPower and normalPower of the brush on confirm.
    /// </summary>
    private float drawPower = 4500f;
    private float largeExpandWeight = 4f;
    private float mediumExpandWeight = 4f;
    private float smallExpandWeight = 4f;
    private float splitWeight = 2f;
    private float smallSplitWeight = 2f;
    private float unionWeight = 1f;
    private float newNationWeight = 1f;
    private float newLeaderWeight = 1f;
    private float buildCastleWeight = 1f;

    public void mediumExpandSlider()
    {
        mediumExpandWeight = meSlider.value;
    }
    public void drawingSlider()
    {
        drawPower = drawSlider.value;
    }
    private void Start()
    {
        scroll.value = 1f;
    }
    public void smallExpandSlider()
    {
        smallExpandWeight = seSlider.value;
    }
    public void largeExpandSlider()
    {
        largeExpandWeight = leSlider.value;
    }
    void Update()
    {
    }
    public void smallSplitSlider()
    {
        smallSplitWeight = ssSlider.value;
    }
    public void splitSlider()
    {
        splitWeight = sSlider.value;
    }
    public void unionSlider()
    {
        unionWeight = uSlider.value;
    }

    public void confirmWeights()
    {
        // Clearing first means confirming twice replaces the nine cards instead of appending
        // another nine.
        card.allCards.Clear();
        card.allCards.Add(new Card { cardName = StringTable.LargeExpandCard(), weight = largeExpandWeight});
        card.allCards.Add(new Card { cardName = StringTable.MediumExpandCard(), weight = mediumExpandWeight});
        card.allCards.Add(new Card { cardName = StringTable.SmallExpandCard(), weight = smallExpandWeight});
        card.allCards.Add(new Card { cardName = StringTable.SplitCard(), weight = splitWeight});
        card.allCards.Add(new Card { cardName = StringTable.SmallSplitCard(), weight = smallSplitWeight});
        card.allCards.Add(new Card { cardName = StringTable.UnionCard(), weight = unionWeight});
        card.allCards.Add(new Card { cardName = StringTable.NewNationCard(), weight = newNationWeight});
        card.allCards.Add(new Card { cardName = StringTable.NewLeaderCard(), weight = newLeaderWeight});
        card.allCards.Add(new Card { cardName = StringTable.BuildCastleCard(), weight = buildCastleWeight});
        brush.maxPower = drawPower;
        brush.normalPower = drawPower;
        // Clears the escape flag on the menu controller as the last step, after the cards and
        // powers are in place.
        EscapeState.hitEscape = false;
    }

    public void newNationSlider()
    {
        newNationWeight = nnSlider.value;
    }
    public void buildCastleSlider()
    {
        buildCastleWeight = bcSlider.value;
    }
    public void newLeaderSlider()
    {
        newLeaderWeight = nlSlider.value;
    }
}
