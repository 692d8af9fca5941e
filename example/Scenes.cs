// The host's part: the game's scenes, built in code as Unity would load them from their scene files,
// with every script wired by its fields. The main menu is StringTable.gfp(); every other name is a
// map scene.
using System.Collections.Generic;
using System.Reflection;
using App.Strings;
using TMPro;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The map: a row a string, top row first. '.' grass (white), '~' ocean (gray), '^' mountain
    /// (black).
    /// </summary>
    public static readonly string[] Map =
    {
        "~~~~~~~~~~~~",
        "~....^^....~",
        "~....^^....~",
        "~..........~",
        "~....~~....~",
        "~..........~",
        "~....^^....~",
        "~~~~~~~~~~~~",
    };

    /// <summary>
    /// Colour of the Mountain Colour prefab's sprite; Host.Show also uses it to name the mountain
    /// letter.
    /// </summary>
    public static readonly Color MountainColor = new Color(0.6f, 0.4f, 0.2f);

    /// <summary>
    /// The panels that `show` reports when they are active.
    /// </summary>
    public static readonly List<GameObject> Panels = new List<GameObject>();

    public static void Build(string name)
    {
        // Cleared on every build so that Show lists only the panels of the scene just built.
        Panels.Clear();
        // Any name other than the main menu's builds the same map.
        if (name == StringTable.gfp())
        {
            BuildMainMenu();
        }
        else
        {
            BuildMap();
        }
    }

    private static void BuildMainMenu()
    {
        // Inactive holder for templates: everything under it is inactive in the hierarchy, so Show
        // skips it and Host's button command cannot press a template.
        GameObject prefabs = Object("Prefabs", null, false);
        GameObject canvas = Object("Canvas", null);
        MainMenuController menu = Object("Main Menu", null).AddComponent<MainMenuController>();
        // Only the main panel starts visible; the new-game and load panels start hidden.
        menu.mainMenuPanel = Panel("Main Menu Panel", canvas, true);
        menu.newGamePanel = Panel("New Game Panel", canvas, false);
        menu.loadGamePanel = Panel("Load Game Panel", canvas, false);
        // The load panel gets its own SaveLoadMenu, with its list under a child and its button
        // template under Prefabs.
        SaveList(menu.loadGamePanel, prefabs);
    }

    private static void BuildMap()
    {
        GameObject prefabs = Object("Prefabs", null, false);
        GameObject canvas = Object("Canvas", null);

        Tilemap tilemap = Object("Tilemap", null).AddComponent<Tilemap>();
        // One Tile instance fills every cell; the cells differ only by colour.
        Tile tile = new Tile();
        for (int row = 0; row < Map.Length; row++)
        {
            for (int x = 0; x < Map[row].Length; x++)
            {
                // Rows are stored top first while cell y grows upward, so for the 8-row map row 0
                // goes to y = 7 and the last row to y = 0; x is the column.
                Vector3Int cell = new Vector3Int(x, Map.Length - 1 - row, 0);
                tilemap.SetTile(cell, tile);
                // SetColor must follow SetTile, because the Tilemap ignores colours on cells that
                // have no tile.
                tilemap.SetColor(cell, Map[row][x] == '~' ? Color.gray : Map[row][x] == '^' ? Color.black : Color.white);
            }
        }

        GameObject cameraObject = Object("Main Camera", null);
        // Centre of the 12 by 8 map, (6, 4), set ten units back along z.
        cameraObject.transform.position = new Vector3(Map[0].Length / 2f, Map.Length / 2f, -10f);
        Camera camera = cameraObject.AddComponent<Camera>();
        CameraController cameraController = cameraObject.AddComponent<CameraController>();

        MenuController menu = Object("Menu", null).AddComponent<MenuController>();
        NationGame game = Object("Nation Game", null).AddComponent<NationGame>();
        MapController map = Object("Map", null).AddComponent<MapController>();
        GameObject brushObject = Object("Brush", null);
        brushObject.AddComponent<SpriteRenderer>();
        NationPainter brush = brushObject.AddComponent<NationPainter>();
        leaderNames names = Object("Leader Names", null).AddComponent<leaderNames>();

        // The pause overlay and its panels.
        menu.exitObject = Panel("Pause Overlay", canvas, true);
        // The exit menu starts shown inside the overlay while the save, load and weight menus
        // start hidden; all of them sit under the overlay, so hiding it hides them as well.
        menu.exitMenu = Panel("Exit Menu", menu.exitObject, true);
        menu.saveMenu = Panel("Save Menu", menu.exitObject, false);
        menu.loadMenu = Panel("Load Menu", menu.exitObject, false);
        menu.weightMenu = Panel("Weight Menu", menu.exitObject, false);
        // The load menu reuses SaveList, the same layout as the main menu's load panel.
        menu.load = SaveList(menu.loadMenu, prefabs);
        menu.cam = cameraController;
        menu.card = game;
        menu.brush = brush;
        menu.tileMan = map;
        // The saver sits on the save menu panel and reads the save name from that panel's input;
        // the menu reaches it through save.
        GameSaver saver = menu.saveMenu.AddComponent<GameSaver>();
        saver.tileMan = map;
        saver.card = game;
        saver.brush = brush;
        saver.saveNameInput = Add<TMP_InputField>("Save Name", menu.saveMenu);
        menu.save = saver;
        // The camera controller and the weight panel both take this MenuController as their escape
        // state.
        cameraController.EscapeState = menu;

        CardWeightPanel weights = menu.weightMenu.AddComponent<CardWeightPanel>();
        weights.card = game;
        weights.brush = brush;
        weights.EscapeState = menu;
        // Each slider starts at the given value; Host's set command can change one, e.g. "set
        // CardWeightPanel.uSlider.value 3".
        weights.leSlider = Slider("Large Expand", menu.weightMenu, 4f);
        weights.meSlider = Slider("Medium Expand", menu.weightMenu, 4f);
        weights.seSlider = Slider("Small Expand", menu.weightMenu, 4f);
        weights.sSlider = Slider("Split", menu.weightMenu, 2f);
        weights.ssSlider = Slider("Small Split", menu.weightMenu, 2f);
        weights.uSlider = Slider("Union", menu.weightMenu, 1f);
        weights.nnSlider = Slider("New Nation", menu.weightMenu, 1f);
        weights.nlSlider = Slider("New Leader", menu.weightMenu, 1f);
        weights.bcSlider = Slider("Build Castle", menu.weightMenu, 1f);
        weights.drawSlider = Slider("Draw Power", menu.weightMenu, 4500f);
        weights.scroll = Add<Scrollbar>("Scrollbar", menu.weightMenu);

        // The colour picker's panel is active from the start and registered, so Show lists it.
        GameObject pickerObject = Panel("Color Picker", canvas, true);
        colorPicker picker = pickerObject.AddComponent<colorPicker>();
        // These picker fields are not public, so Wire sets them by reflection.
        Wire(picker, "hueImage", Add<RawImage>("Hue", pickerObject));
        Wire(picker, "satValImage", Add<RawImage>("Saturation Value", pickerObject));
        Wire(picker, "outputImage", Add<RawImage>("Output", pickerObject));
        Wire(picker, "hueSlider", Add<Slider>("Hue Slider", pickerObject));

        game.brush = brush;
        game.cardText = Add<TextMeshProUGUI>("Card Text", canvas);
        game.turnText = Add<TextMeshProUGUI>("Turn Text", canvas);
        // The new-nation panel starts visible, and its TMP_InputField sits on the panel itself
        // rather than on a child.
        game.NewNationInput = Panel("New Nation Input", canvas, true);
        game.inputName = game.NewNationInput.AddComponent<TMP_InputField>();
        game.colPic = picker;
        game.tileMan = map;
        // Copies whatever leaderNames holds in that field at build time; a later reassignment of
        // the field is not followed.
        game.leaderName = names.leaderName;

        map.tilemap = tilemap;
        map.brush = brush;
        map.card = game;
        map.weights = weights;
        map.esc = menu;
        map.modeText = Add<TextMeshProUGUI>("Mode Text", canvas);
        // Index 0 of every list is the 'no nation' entry that unclaimed tiles point at.
        map.kingdomNames.Add("None");
        // The lists run in parallel groups (names and colours for nations and for origins; names,
        // traits and terrains for leaders), and each gets its index-0 entry so every group stays
        // the same length; GameSaver reads each group by a shared index.
        map.originNames.Add("None");
        map.kingdomColors.Add(Color.white);
        map.originColors.Add(Color.white);
        map.leaderNames.Add("None");
        map.leaderTraits.Add("None");
        map.terrainTraits.Add("None");
        // The mountain template sits under the inactive Prefabs, coloured with MountainColor.
        map.mountColor = Object("Mountain Colour", prefabs);
        map.mountColor.AddComponent<SpriteRenderer>().color = MountainColor;
        // City markers are copies of this template, and Instantiate points each copy's nameTag at
        // its own Canvas.
        map.city = City(prefabs);
        map.markers = Object("Markers", null);
        // Starts hidden and holds the input a city name is typed into.
        map.nameCity = Panel("Name City", canvas, false);
        map.cityNameInput = Add<TMP_InputField>("City Name Input", map.nameCity);

        brush.card = game;
        brush.colorBar = Add<Image>("Color Bar", canvas);
        brush.tilemap = tilemap;
        brush.tileMan = map;
        brush.cam = camera;
        brush.colPic = picker;
        brush.inspectorObject = Panel("Inspector", canvas, false);
        // Two images: index 0 is the swatch, index 1 the border.
        brush.inspectorColor = new[] { Add<Image>("Inspector Swatch", brush.inspectorObject), Add<Image>("Inspector Border", brush.inspectorObject) };
        brush.inspectorName = Add<TextMeshProUGUI>("Inspector Name", brush.inspectorObject);
        brush.inspectorOrigin = Add<TextMeshProUGUI>("Inspector Origin", brush.inspectorObject);
        brush.tileCountInspector = Add<TextMeshProUGUI>("Inspector Tiles", brush.inspectorObject);
        brush.inspectorLeader = Add<TextMeshProUGUI>("Inspector Leader", brush.inspectorObject);
        brush.traitText = Add<TextMeshProUGUI>("Inspector Traits", brush.inspectorObject);
        brush.editNameInput = Add<TMP_InputField>("Edit Name", brush.inspectorObject);
        // Both edit fields start hidden inside the inspector, which itself starts hidden.
        brush.editNameInput.gameObject.SetActive(false);
        brush.editLeaderInput = Add<TMP_InputField>("Edit Leader", brush.inspectorObject);
        brush.editLeaderInput.gameObject.SetActive(false);
        brush.colorEditor = Panel("Color Editor", brush.inspectorObject, false);
        // Built as a registered panel with no Button component, so Show reports it when active but
        // Host's button command cannot find it.
        brush.uniteButton = Panel("Unite Button", canvas, false);
    }

    /// <summary>
    /// A SaveLoadMenu in the given panel, with its list and its button prefab (Button + Text).
    /// </summary>
    private static SaveLoadMenu SaveList(GameObject panel, GameObject prefabs)
    {
        // The template lives under the inactive Prefabs; its Label child gives every copy a Text
        // that Host's button command matches.
        GameObject button = Object("Load Button", prefabs);
        button.AddComponent<Button>();
        Add<Text>("Label", button);
        SaveLoadMenu list = panel.AddComponent<SaveLoadMenu>();
        list.loadPanel = Object("Save List", panel).transform;
        list.loadButton = button;
        return list;
    }

    /// <summary>
    /// The city marker: a Canvas holding the City Name label, and a NameTagToggle for that tag.
    /// </summary>
    private static GameObject City(GameObject prefabs)
    {
        GameObject city = Object("City", prefabs);
        GameObject tag = Object("Canvas", city);
        Add<TextMeshProUGUI>("City Name", tag);
        // nameTag points inside the prefab, so each clone gets its own tag through Instantiate's
        // reference remapping.
        city.AddComponent<NameTagToggle>().nameTag = tag;
        return city;
    }

    private static GameObject Object(string name, GameObject parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // The object is parented first (null leaves it at the root) keeping its world position,
        // and only then is its active flag set.
        gameObject.transform.SetParent(parent?.transform, true);
        gameObject.SetActive(active);
        return gameObject;
    }

    private static GameObject Panel(string name, GameObject parent, bool active)
    {
        GameObject panel = Object(name, parent, active);
        // Every panel is registered for Show, whether it starts active or not.
        Panels.Add(panel);
        return panel;
    }

    private static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        // Each component gets its own named child object under the parent.
        return Object(name, parent).AddComponent<T>();
    }

    private static Slider Slider(string name, GameObject parent, float value)
    {
        Slider slider = Add<Slider>(name, parent);
        slider.value = value;
        return slider;
    }

    private static void Wire(object target, string field, object value)
    {
        // Finds only non-public instance fields on the target's type; a wrong name gives null, and
        // SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
