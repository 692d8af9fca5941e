/*
 * Checks the game's menus, camera, brushes, colour picker, name tags and pixel grid. Each test
 * runs a list of host commands through Do, or through helpers such as Open, Click and Deck, and
 * then asserts on the scripts' fields and the static Game and Brush state. The tests depend on the
 * stub player loop's order: scene changes, Awake and Start, and destruction all happen at the end
 * of a frame.
 */
using System.Reflection;
using App.Strings;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuPanelsSwitchAndALoadButtonOpensItsScene()
    {
        MainMenuController menu = Get<MainMenuController>();
        Do("call MainMenuController.newGame");
        Assert.True(menu.newGamePanel.activeSelf);
        Assert.False(menu.mainMenuPanel.activeSelf);
        Do("call MainMenuController.Back", "call MainMenuController.loadGames");
        Assert.True(menu.loadGamePanel.activeSelf);
        Assert.False(menu.newGamePanel.activeSelf);
        Do("call MainMenuController.Back");
        Assert.True(menu.mainMenuPanel.activeSelf);
        Assert.False(menu.loadGamePanel.activeSelf);
        Do("call MainMenuController.LoadEuropeScene");
        // SceneManager.LoadScene only records the name, and RunFrame loads the scene at the end of
        // the frame, so this name shows that a frame finished after the button call.
        Assert.Equal(StringTable.ggj(), SceneManager.GetActiveScene().name);
        Assert.NotNull(Get<NationGame>());
    }

    [Fact]
    public void RegionalMapHasItsLeadersAndOtherMapsTakeTheSceneList()
    {
        Open(12);
        Assert.Equal(StringTable.bo(), Game.leaderName[0]);
        Assert.Equal(60, Game.leaderName.Count);
        // The extra frame gives the newly loaded scene's components their Awake and Start before
        // the leader list is compared with the scene's leaderNames component.
        Do("call MenuController.MainMenu", "call MainMenuController.LoadEuropeScene", "frames 1");
        Assert.Equal(Get<leaderNames>().leaderName, Game.leaderName);
        Assert.Equal(StringTable.cg(), Game.leaderName[0]);
    }

    [Fact]
    public void EscapeTogglesTheOverlayAndClosingResetsItToTheExitPanel()
    {
        Do("call MainMenuController.loadBrit", "frames 1");
        MenuController menu = Get<MenuController>();
        Assert.True(menu.exitObject.activeSelf);
        Do("call MenuController.ShowSaveMenu");
        Assert.True(menu.saveMenu.activeSelf);
        Assert.False(menu.exitMenu.activeSelf);
        Do("key Escape");
        Assert.False(menu.exitObject.activeSelf);
        Assert.False(menu.saveMenu.activeSelf);
        Assert.True(menu.exitMenu.activeSelf);
        Do("key Escape", "call MenuController.Weights");
        Assert.True(menu.exitObject.activeSelf);
        Assert.True(menu.weightMenu.activeSelf);
        Do("call MenuController.Load");
        Assert.True(menu.loadMenu.activeSelf);
    }

    [Fact]
    public void ConfirmedWeightsMakeTheDeckAndThePowerAndCloseTheOverlay()
    {
        Do("call MainMenuController.loadBrit", "set CardWeightPanel.uSlider.value 7", "call CardWeightPanel.unionSlider",
            "set CardWeightPanel.leSlider.value 0", "call CardWeightPanel.largeExpandSlider",
            "set CardWeightPanel.drawSlider.value 30", "call CardWeightPanel.drawingSlider", "call CardWeightPanel.confirmWeights");
        Assert.Equal(9, Game.allCards.Count);
        Assert.Equal(StringTable.j(), Game.allCards[0].cardName);
        Assert.Equal(0f, Game.allCards[0].weight);
        Assert.Equal(StringTable.o(), Game.allCards[5].cardName);
        Assert.Equal(7f, Game.allCards[5].weight);
        Assert.Equal(StringTable.r(), Game.allCards[8].cardName);
        Assert.Equal(30f, Brush.maxPower);
        Assert.Equal(30f, Brush.normalPower);
        Assert.False(Get<MenuController>().hitEscape);
        Assert.False(Get<MenuController>().exitObject.activeSelf);
    }

    [Fact]
    public void ColourPickerGivesTheHsvColourAndPaintsTheSwatch()
    {
        Do("call MainMenuController.loadBrit", "set colorPicker.hueSlider.value 0.5", "call colorPicker.UpdateSVImage", "call colorPicker.SetSatVal 1 0.5");
        colorPicker picker = Get<colorPicker>();
        // Taking the two arguments as saturation 1 and value 0.5 with hue 0.5, HSVToRGB gives h =
        // 3, so sector 3 and f = 0. That makes p = 0 and q = 0.5, so the colour is (p, q, V) = (0,
        // 0.5, 0.5).
        Assert.Equal(new Color(0f, 0.5f, 0.5f), picker.currColor);
        // The swatch image is a non-public field, so it is read through reflection.
        RawImage output = (RawImage)typeof(colorPicker).GetField("outputImage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(picker);
        // Color's == allows a tiny difference per channel, so the swatch pixel only has to match
        // within rounding.
        Assert.Equal(picker.currColor, ((Texture2D)output.texture).GetPixel(0, 15));
    }

    [Fact]
    public void CameraMovesZoomsPansAndStaysStillWhileTyping()
    {
        Do("call MainMenuController.loadBrit", "frames 1");
        Transform camera = Camera.main.transform;
        float x = camera.position.x;
        Do("key RightArrow");
        // Because deltaTime is fixed at 1/60, one frame at the expected 10 units a second moves
        // the camera 10/60, about 0.1667, checked to four places.
        Assert.Equal(x + 10f / 60f, camera.position.x, 4);
        Do("scroll 1");
        Assert.Equal(2f, Camera.main.orthographicSize);
        Do("key Minus");
        Assert.Equal(12f, Camera.main.orthographicSize);
        float y = camera.position.y;
        // Button 2 is pressed, dragged from screen y 5 to y 3, and released. The test only checks
        // that the camera's y has risen, not by how much.
        Do("down 2 5 5", "move 5 3", "up 2");
        Assert.True(camera.position.y > y);
        Do("call MenuController.stopMove");
        x = camera.position.x;
        // After stopMove, neither arrow keys nor the zoom key may act, so x and the size of 12
        // stay exactly as before.
        Do("key RightArrow", "key Equals");
        Assert.Equal(x, camera.position.x);
        Assert.Equal(12f, Camera.main.orthographicSize);
    }

    [Fact]
    public void BrushKeysSetTheSizeAndTheBarFollowsThePower()
    {
        Open(12);
        Do("key Alpha2");
        Assert.Equal(5f, Brush.brushSize);
        Do("key Alpha3");
        Assert.Equal(10f, Brush.brushSize);
        Do("key Alpha1");
        Assert.Equal(1f, Brush.brushSize);
        Found("West", 0.6f, (1, 1));
        Assert.Equal(10f / 12f, Brush.colorBar.fillAmount, 4);
    }

    [Fact]
    public void NameTagToggleHidesAndShowsTheCityTag()
    {
        TwoNations(false);
        Click(1, 1, 1);
        Deck(StringTable.BuildCastleCard());
        Do("key Space");
        Click(0, 2, 2);
        Do("set MapController.cityNameInput.text Rome", "call MapController.NameCity");
        Assert.Contains("City Name: Rome", Host.Show());
        // Each toggle is followed by a frame so that the tag's change is in place before Host.Show
        // renders the text.
        Do("call NameTagToggle.ShowName", "frames 1");
        Assert.DoesNotContain("City Name: Rome", Host.Show());
        Do("call NameTagToggle.ShowName", "frames 1");
        Assert.Contains("City Name: Rome", Host.Show());
    }

    [Fact]
    public void PixelGridShowsAPaintedCellAndIgnoresOnesOutside()
    {
        GameObject gridObject = new GameObject("Grid");
        PixelGrid grid = gridObject.AddComponent<PixelGrid>();
        // The grid is built outside any scene, and one frame lets the loop run its Awake and Start
        // so that the sprite exists before painting.
        Do("frames 1");
        grid.PaintPixel(2, 3, Color.cyan);
        // Column 10 is outside the grid, so this paint is dropped. The white pixel at column 9
        // shows it was not clamped onto the nearest cell.
        grid.PaintPixel(10, 3, Color.black);
        Texture2D texture = gridObject.GetComponent<SpriteRenderer>().sprite.texture;
        Assert.Equal(Color.cyan, texture.GetPixel(2, 3));
        Assert.Equal(Color.white, texture.GetPixel(9, 3));
        grid.PaintPixelSafe(2, 4, Color.cyan);
        // RunFrame marks queued objects as destroyed only in its final pass, so the old texture
        // reads as destroyed only after this frame.
        Do("frames 1");
        Assert.True(texture.destroyed);
        // Each of the three updates may rebuild the sprite, yet each must keep the safely painted
        // cell and leave the object's scale at one.
        foreach (System.Action update in new System.Action[] { grid.UpdateSpriteOffset, grid.UpdateSpriteScale, grid.UpdateSpriteRect })
        {
            update();
            Assert.Equal(Color.cyan, gridObject.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(2, 4));
            Assert.Equal(new Vector3(1f, 1f, 1f), gridObject.transform.localScale);
        }
    }
}
