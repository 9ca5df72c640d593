/*
 * Builds the two scenes in code. Child and Add create parented GameObjects, and Add attaches a
 * component to each. Set writes fields by name through reflection, at any visibility, searching up
 * the class chain. Fill then takes each serialized field still null and gives it a child named
 * after the field, recursing into components already parented beneath. Because Fill only fills
 * gaps, values set explicitly before it runs, such as toggle groups and lists, are kept, which is
 * why each builder calls Fill last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's two scenes, built as the scene files would lay them out. A serialized field still empty gets a child
/// object of its own, named after the field; what a scene file would arrange otherwise is arranged here.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each tag gets its own pickup collider in the house, named and tagged the same.
    /// </summary>
    static readonly string[] PickupTags = { "TwentyFiveCoins", "FiftyCoins", "HundredCoins", "FiveHundredCoins", "Battery" };
    const int PickupLayer = 8;

    /// <summary>Scene 0: the load screen with its privacy panel.</summary>
    public static void LoadScreen()
    {
        // A null parent makes a root object.
        var loadScreen = Add<LoadScreenController>(null, "LoadScreen");
        var privacyPanel = Child(loadScreen.gameObject, "privacyPanel");
        // privacyPanel is a GameObject field, so the bare child is assigned.
        Set(loadScreen, "privacyPanel", privacyPanel);
        Set(loadScreen, "linkButton", Add<Button>(privacyPanel, "linkButton"));
        Set(loadScreen, "acceptButton", Add<Button>(privacyPanel, "acceptButton"));
        Set(loadScreen, "loadingPanelController", LoadingPanel(loadScreen.gameObject));
        Fill(loadScreen);
    }

    /// <summary>Scene 1: the game, its screens and the level with its stages and vehicles.</summary>
    public static void Game()
    {
        var view = Add<ViewController>(null, "ViewController");
        view.loadingPanelController = LoadingPanel(view.gameObject);

        // The HUD's bars and counters sit in panels that the level screen turns on and off by game mode.
        var levelScreen = view.levelScreenController = Add<LevelScreenController>(view.gameObject, "levelScreenController");
        // Each widget sits in a panel child, and only the inner widget is assigned to the
        // controller.
        Set(levelScreen, "energyValueImage", Add<Image>(Child(levelScreen.gameObject, "energyPanel"), "energyValueImage"));
        Set(levelScreen, "boostValueImage", Add<Image>(Child(levelScreen.gameObject, "boostPanel"), "boostValueImage"));
        Set(levelScreen, "coinsValueText", Add<Text>(Child(levelScreen.gameObject, "coinsPanel"), "coinsValueText"));
        Set(levelScreen, "rivalsValueText", Add<Text>(Child(levelScreen.gameObject, "rivalsPanel"), "rivalsValueText"));
        var overspeedPanel = Child(levelScreen.gameObject, "overspeedPanel");
        Set(levelScreen, "overspeedPanel", overspeedPanel);
        Set(levelScreen, "overspeedText", Add<Text>(overspeedPanel, "overspeedText"));

        // Each toggle group has one button per option, in the order of the value it stands for.
        var settings = view.settingsPanelController = Add<SettingsPanelController>(view.gameObject, "settingsPanelController");
        // The input group gets exactly two buttons, Joystick then Tilt.
        ToggleGroup(settings, "inputToggleGroupController", InputMode.Joystick.ToString(), InputMode.Tilt.ToString());
        ToggleGroup(settings, "musicToggleGroupController", Enum.GetNames(typeof(AudioMode)));
        ToggleGroup(settings, "sfxsToggleGroupController", Enum.GetNames(typeof(AudioMode)));
        ToggleGroup(settings, "cameraToggleGroupController", Enum.GetNames(typeof(CameraMode)));
        // One quality button per QualitySettings name, in that order.
        ToggleGroup(settings, "qualityToggleGroupController", QualitySettings.names);

        var market = view.iapMarketScreenController = Add<IAPMarketScreenController>(view.gameObject, "iapMarketScreenController");
        // Four item panels, numbered 1 to 4, are each filled before the list is assigned.
        Set(market, "iapItemPanelControllers", Enumerable.Range(1, 4).Select(i => Fill(Add<IAPItemPanelController>(market.gameObject, "iapItemPanelController" + i))).ToList());

        view.vehicleSelectionScreenController = Add<VehicleSelectionScreenController>(view.gameObject, "vehicleSelectionScreenController");
        // No field refers to the swipe panel, so Fill would not create it; Host's swipe command
        // finds it by type.
        Add<SwipePanelController>(view.vehicleSelectionScreenController.gameObject, "swipePanel");
        Fill(view);

        var level = Add<LevelController>(null, "LevelController");
        level.viewController = view;
        level.vehiclesController = Add<VehiclesController>(level.gameObject, "vehiclesController");
        // One player vehicle per VehicleType, named after it, in enum order.
        level.vehiclesController.vehicles = Enum.GetNames(typeof(VehicleType))
            .Select(name => Vehicle<VehicleCollisionBehaviour>(level.vehiclesController.gameObject, name).gameObject).ToList();
        // The stage list order is garage, house, arena.
        level.stageControllers = new List<StageController> { Fill(Add<StageController>(level.gameObject, "garage")), House(level.gameObject), Arena(level.gameObject) };
        Fill(level);

        Add<CameraController>(null, "camera");

        var game = Add<GameController>(null, "GameController");
        game.viewController = view;
        game.levelController = level;
    }

    static HouseController House(GameObject parent)
    {
        var house = Add<HouseController>(parent, "house");
        house.collectableItems = Child(house.gameObject, "collectableItems");
        foreach (var tag in PickupTags)
        {
            var pickup = Add<Collider>(house.collectableItems, tag).gameObject;
            pickup.tag = tag;
            pickup.layer = PickupLayer;
        }
        return Fill(house);
    }

    static ArenaController Arena(GameObject parent)
    {
        var arena = Add<ArenaController>(parent, "arena");
        arena.cameraPoints = Enumerable.Range(0, 3).Select(i => Add<Transform>(arena.gameObject, "cameraPoint" + i)).ToList();
        arena.aiVehiclesController = Add<AIVehiclesController>(arena.gameObject, "aiVehiclesController");
        // Each rival's vehicleType is set so that AIVehiclesController.Show can pick the level's
        // rivals.
        arena.aiVehiclesController.aiVehicles = Enum.GetValues(typeof(VehicleType)).Cast<VehicleType>().Select(vehicleType =>
        {
            var aiVehicle = Vehicle<AIVehicleCollisionBehaviour>(arena.aiVehiclesController.gameObject, "AI" + vehicleType);
            aiVehicle.vehicleType = vehicleType;
            return aiVehicle;
        }).ToList();
        // The DeadZone tag is what AIVehicleCollisionBehaviour checks to take a rival out.
        Add<Collider>(arena.gameObject, "deadZone").gameObject.tag = TagType.DeadZone.ToString();
        return Fill(arena);
    }

    /// <summary>
    /// The car controller and Collider sit on the same object as T, so GetComponent finds them from
    /// the collision behaviour and from Host's trigger command.
    /// </summary>
    static T Vehicle<T>(GameObject parent, string name) where T : Component
    {
        var collision = Add<T>(parent, name);
        collision.gameObject.AddComponent<RCC_CarControllerV3>();
        collision.gameObject.AddComponent<Collider>();
        return collision;
    }

    static LoadingPanelController LoadingPanel(GameObject parent)
    {
        var loadingPanel = Add<LoadingPanelController>(parent, "loadingPanelController");
        Set(loadingPanel, "icons", Enumerable.Range(0, 4).Select(i => Add<Image>(loadingPanel.gameObject, "icon" + i)).ToList());
        return loadingPanel;
    }

    static void ToggleGroup(Component owner, string field, params string[] options)
    {
        var toggleGroup = Add<ToggleGroupController>(owner.gameObject, field);
        Set(toggleGroup, "buttons", options.Select(option => Add<Button>(toggleGroup.gameObject, option)).ToList());
        Set(owner, field, toggleGroup);
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        // When parent is null, the object stays at the root.
        child.transform.parent = parent?.transform;
        return child;
    }

    static T Add<T>(GameObject parent, string name) where T : Component => (T) Add(parent, name, typeof(T));

    static Component Add(GameObject parent, string name, Type type)
    {
        var child = Child(parent, name);
        // A GameObject always has a Transform, and a second one can't be added, so the existing
        // one is returned.
        return type == typeof(Transform) ? child.transform : child.AddComponent(type);
    }

    static void Set(Component owner, string field, object value) => Field(owner.GetType(), field).SetValue(owner, value);

    /// <summary>
    /// If no class declares the name, BaseType eventually becomes null and the next GetField call
    /// throws NullReferenceException.
    /// </summary>
    static FieldInfo Field(Type type, string name) =>
        type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? Field(type.BaseType, name);

    /// <summary>
    /// Fills the serialized component and GameObject fields still empty, each with a child named after it, and
    /// completes the children that were set beforehand.
    /// </summary>
    static T Fill<T>(T component) where T : Component
    {
        // Walks from the concrete type up to, but not including, MonoBehaviour. DeclaredOnly makes
        // each class's own fields appear once.
        for (var type = component.GetType(); typeof(MonoBehaviour).IsAssignableFrom(type) && type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // A field that is neither public nor [SerializeField] gets the component itself as
                // its value. That value is not null and is not parented under itself, so no branch
                // below fires.
                var value = field.IsPublic || field.IsDefined(typeof(SerializeField)) ? field.GetValue(component) : component;
                // Only components parented directly under this one are recursed into. A cross-link
                // such as the level's viewController, a root object, is left alone.
                if (value is Component child && child.transform.parent == component.transform)
                {
                    Fill(child);
                }
                else if (value == null && field.FieldType == typeof(GameObject))
                {
                    field.SetValue(component, Child(component.gameObject, field.Name));
                }
                else if (value == null && typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    // A null Component field gets a child with that component type, itself filled.
                    // List fields are not Components, so they are never touched.
                    field.SetValue(component, Fill(Add(component.gameObject, field.Name, field.FieldType)));
                }
            }
        }
        return component;
    }
}
