/*
 * Builds each scene's objects for Engine's loader and keeps in static fields the ones Play's
 * commands reach. Load picks the builder by scene name; any name but Menu, Battle or Win builds a
 * room. Engine calls the loader with Awake held back and awakes the new roots afterwards, so every
 * field filled in here is set before any Awake or Start reads it. Node, Add, Text, Entry and
 * Details make named objects under a parent, and Set writes serialized fields by reflection, as
 * the inspector would.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Actor;

/// <summary>
/// Builds each scene's objects as the scene holds them, with the fields set as in the inspector,
/// and keeps the objects that the player's commands reach.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Play and Screen read these; each is assigned by the builder of the scene that holds its
    /// object.
    /// </summary>
    public static Text DigitField;
    public static UIManager UIManager;
    public static EquipmentChooseManager Choose;
    public static Button BattleButton;
    /// <summary>
    /// indexed by each door's selection value, 0 to 3.
    /// </summary>
    public static SelectionController[] Doors;
    public static BattleManager Battle;
    public static BattleUIControl BattleUI;
    public static RectTransform BackpackList, ChooseList, ChosenList, EnemyList;

    public static void Load(string scene)
    {
        if (scene == "Menu") Menu();
        else if (scene == "Battle") BattleScene();
        else if (scene == "Win") Text("Message", null, "Every tower is climbed. You win!");
        else Room();
    }

    static void Menu()
    {
        var manager = new GameObject("GameManager");
        var loader = manager.AddComponent<SceneLoadScript>();
        // RoomManager is given the SceneLoadScript on its own object.
        manager.AddComponent<RoomManager>().sceneLoadScript = loader;
        manager.AddComponent<PlayerData>();
        // no art: a blank sprite for each equipment id, the highest being 51
        var sprites = new Sprite[52];
        for (int i = 0; i < sprites.Length; i++) sprites[i] = new Sprite();
        // sprites is a private serialized field, so it goes through Set.
        Set(manager.AddComponent<ItemSpritesManager>(), ("sprites", sprites));
        Text("Title", null, "Climb the towers. Start begins a journey.");
        // kept for Play's type command.
        DigitField = Text("DigitField", null, "");
    }

    static void Room()
    {
        // the prefabs are kept in an inactive object, out of the scene's play
        var prefabs = Node("Prefabs", null);
        prefabs.gameObject.SetActive(false);
        // a root object; the choose manager loads scenes through it.
        var loader = Add<SceneLoadScript>("SceneLoader", null);
        var canvas = Node("Canvas", null);

        var hud = Add<HUDManager>("HUD", canvas);
        Set(hud, ("towerCount", Text("TowerCount", hud, "")), ("direction", Text("Direction", hud, "")));

        var backpack = Add<BackpackManager>("Backpack", canvas);
        // BackpackList is assigned inside the call so Play and Screen can find the list.
        Set(backpack, ("itemPrefab", Entry<BackpackItem>(prefabs)), ("contentPanel", BackpackList = Node("BackpackList", backpack)),
            ("backpackDetailsManager", Details<BackpackDetailsManager>("BackpackInfo", backpack)));

        var claim = Details<ClaimInfoManager>("Claim", canvas);
        Set(claim, ("image", Add<Image>("ClaimImage", claim)));

        // the choose-equipment panel is inactive in the scene, so its Awake comes when it is first
        // shown
        var panel = Node("ChooseEquipment", canvas);
        panel.gameObject.SetActive(false);
        // one prefab serves the enemy list and both choose lists.
        var choosablePrefab = Entry<BackpackItemChoosable>(prefabs);
        var enemies = Add<EnemySelectionManager>("Enemies", panel);
        Set(enemies, ("itemPrefab", choosablePrefab), ("contentPanel", EnemyList = Node("EnemyList", enemies)),
            ("selectedEnemyText", Text("SelectedEnemy", enemies, "")));
        // added on the panel itself, so it stays asleep with the panel until that is shown.
        Choose = panel.gameObject.AddComponent<EquipmentChooseManager>();
        Choose.sceneLoadScript = loader;
        Set(Choose, ("itemPrefab", choosablePrefab), ("contentPanel", ChooseList = Node("ChooseList", panel)),
            ("selectedContentPanel", ChosenList = Node("ChosenList", panel)), ("selectedNumberText", Text("SelectedNumber", panel, "")),
            ("battleButton", BattleButton = Add<Button>("BattleButton", panel)),
            ("backpackChoosableDetailManager", Details<BackpackChoosableDetailManager>("ChooseInfo", panel)), ("enemySelectionManager", enemies));

        UIManager = Add<UIManager>("UIManager", canvas);
        // the field names are the UIManager's own, set by reflection.
        Set(UIManager, ("backpackManager", backpack), ("claimInfoManager", claim), ("equipmentChooseManager", Choose), ("mHUDManager", hud));
        Doors = new SelectionController[4];
        for (int i = 0; i < Doors.Length; i++)
        {
            // selection is the door's number, and Set returns the component so it goes straight
            // into Doors.
            Doors[i] = Set(Add<SelectionController>("Door" + i, canvas), ("selection", i), ("uiManager", UIManager));
        }
    }

    static void BattleScene()
    {
        var canvas = Node("Canvas", null);
        // BattleUIControl's fields are public, so they are assigned directly without Set.
        BattleUI = Add<BattleUIControl>("BattleUI", canvas);
        BattleUI.playerHPSlider = Add<Slider>("PlayerHPBar", canvas);
        BattleUI.enemyHPSlider = Add<Slider>("EnemyHPBar", canvas);
        BattleUI.playerHPText = Text("PlayerHP", canvas, "");
        BattleUI.enemyHPText = Text("EnemyHP", canvas, "");
        BattleUI.playerStatusText = Text("PlayerStatus", canvas, "");
        BattleUI.enemyStatusText = Text("EnemyStatus", canvas, "");
        BattleUI.broadcast = Text("Broadcast", canvas, "");
        var fail = Node("FailPanel", canvas);
        // the message is added before the panel is turned off, so it shows when the panel does.
        Text("FailMessage", fail, "You fell. Restart begins a new journey.");
        fail.gameObject.SetActive(false);
        BattleUI.failUI = fail.gameObject;

        Battle = Add<BattleManager>("BattleManager", null);
        Battle.battleUIControl = BattleUI;
        Battle.sceneLoadScript = Add<SceneLoadScript>("SceneLoader", null);
        // these object names appear in the battle lines: with no equipment or statuses, the
        // player's ATK 100 against the Goblin's DEF 10 gives "Player hits Enemy for 90 damage."
        Battle.playerStatus = Add<ActorStatus>("Player", null);
        Battle.enemyStatus = Add<ActorStatus>("Enemy", null);
    }

    static RectTransform Node(string name, Component parent)
    {
        // the cast below relies on the requested RectTransform being the object's transform, as in
        // Unity.
        var gameObject = new GameObject(name, typeof(RectTransform));
        // false keeps the local values instead of the world ones.
        if (parent != null) gameObject.transform.SetParent(parent.transform, false);
        return (RectTransform)gameObject.transform;
    }

    static T Add<T>(string name, Component parent) where T : Component
    {
        return Node(name, parent).gameObject.AddComponent<T>();
    }

    static Text Text(string name, Component parent, string text)
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static T Entry<T>(Component prefabs) where T : BackpackItem
    {
        // the object is named after the type, as "BackpackItemChoosable".
        var image = Add<Image>(typeof(T).Name, prefabs);
        // the entry's image field points at the Image on the same object.
        return Set(image.gameObject.AddComponent<T>(), ("image", image));
    }

    static T Details<T>(string name, Component parent) where T : Component
    {
        var panel = Add<T>(name, parent);
        // the children are named after the panel, as "ClaimTitle" and "ClaimDetails".
        return Set(panel, ("title", Text(name + "Title", panel, "")), ("details", Text(name + "Details", panel, "")));
    }

    /// <summary>
    /// DeclaredOnly finds a field only on the type that declares it, hence the walk in Set.
    /// </summary>
    const BindingFlags AnyField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    // what the inspector does: sets the fields of a component, private ones too
    static T Set<T>(T target, params (string field, object value)[] fields)
    {
        foreach (var (field, value) in fields)
        {
            Type type = target.GetType();
            while (type.GetField(field, AnyField) == null) type = type.BaseType;
            type.GetField(field, AnyField).SetValue(target, value);
        }
        return target;
    }
}
