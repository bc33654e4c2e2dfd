// The engine's part: the scenes the scripts load, registered in build order and built in code as the
// editor would hold them, and the physics that sends the car's contacts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The car body's material, an asset shared by the garage and the level.</summary>
    public static readonly Material CarBody = new Material();
    /// <summary>
    /// Drive moves the car Speed × 0.1 = 2 units per frame at timeScale 1. Touch counts a body as
    /// reached once it is less than Reach units from the car.
    /// </summary>
    public const float Speed = 20f, Reach = 3f;
    /// <summary>
    /// Holds the bodies that were within reach at the last step, so a contact sends its message
    /// once, on entering. Leaving reach drops the body, and a later return sends the message again.
    /// Being static, the set outlives scene loads.
    /// </summary>
    static readonly HashSet<GameObject> touching = new HashSet<GameObject>();

    /// <summary>
    /// The order sets the build indices 0 to 4. The level must come right after loading, because
    /// the loading script loads the scene after its own.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("startMenu", StartMenu);
        Engine.AddScene("newShopRover", Garage);
        Engine.AddScene("levelSelection", LevelSelection);
        Engine.AddScene("loading", () => new GameObject("loading").AddComponent<LoadingScript>());
        Engine.AddScene("level", Level);
    }

    /// <summary>
    /// Positions are world positions, so x, y and z are not offsets from the parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        g.transform.SetParent(parent?.transform);
        return g;
    }

    static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    /// <summary>A button with its icon as child 0 and its lock icon as child 1.</summary>
    static GameObject LockedButton(string name, GameObject parent)
    {
        var b = Make(name, parent);
        b.AddComponent<Button>();
        Make("icon", b);
        Make("lock", b);
        return b;
    }

    /// <summary>
    /// Six decals, 0 to 5, both in the garage and on the level's car, so a decal index chosen in
    /// the garage names the same decal in the level.
    /// </summary>
    static GameObject[] Decals(GameObject car) => Enumerable.Range(0, 6).Select(i => Make("decal " + i, car)).ToArray();

    static void StartMenu()
    {
        var coinsGUI = Make("coinsGUI");
        Label("totalCoins", coinsGUI);
        Make("menu").AddComponent<TotalCoins>().coinsGUI = coinsGUI;
        // The WaypointCam sits on the path's root at height 20, and its three children form a
        // 40-unit square with it, which the menu camera flies round.
        var path = Make("waypoints", null, 0, 20, 0);
        path.AddComponent<WaypointCam>();
        Make("waypoint 1", path, 40, 20, 0);
        Make("waypoint 2", path, 40, 20, 40);
        Make("waypoint 3", path, 0, 20, 40);
        Make("camera", null, 0, 20, -20).AddComponent<FlyCam>();
    }

    static void Garage()
    {
        var garage = Make("garage").AddComponent<ColorManager>();
        garage.carBodyMaterial = CarBody;
        garage.colors = new[] { new Color(1, 1, 1, 1), new Color(1, 0, 0, 1), new Color(0, 0, 1, 1), new Color(0, 1, 0, 1), new Color(0, 0, 0, 1), new Color(1, 1, 0, 1) };
        garage.ColorHolder = Make("colors");
        garage.VinalHolder = Make("vinals");
        garage.vinals = Decals(Make("car"));
        var locks = Make("locks").AddComponent<ColorLockManager>();
        locks.watchAdDailog = Make("watchAdDialog");
        // Ten lock buttons: 0 to 4 are colours 1 to 5 under the colour holder, and 5 to 9 are
        // decals 1 to 5 under the decal holder.
        locks.colorBTN = Enumerable.Range(0, 10).Select(i => i < 5
            ? LockedButton("color " + (i + 1), garage.ColorHolder)
            : LockedButton("vinal " + (i - 4), garage.VinalHolder)).ToArray();
    }

    static void LevelSelection()
    {
        Make("ads").AddComponent<Kaizen>();
        var menu = Make("levelSelection").AddComponent<LevelLockManager>();
        menu.viewSlider = Make("scrollbar").AddComponent<Scrollbar>();
        // Each scroll step moves the scrollbar by a quarter. The scrollbar clamps, so a fifth step
        // from 0 still gives 1.
        menu.slideValue = 0.25f;
        // Nine buttons for levels 2 to 10; level 1 gets none.
        menu.buttons = Enumerable.Range(2, 9).Select(n => LockedButton("level " + n, null)).ToArray();
    }

    static void Level()
    {
        // The car is tagged Player, the tag each finish waits for. Its Collider is what a trigger
        // receives when the car reaches it.
        var car = Make("car", tag: "Player");
        car.AddComponent<Collider>();
        var canvas = Make("canvas");
        var game = Make("gameManager").AddComponent<GameManager>();
        game.pauseMenu = Make("pauseMenu", canvas);
        game.levelFailedMenu = Make("levelFailedMenu", canvas);
        game.levelCompleteMenu = Make("levelCompleteMenu", canvas);
        game.Helicopter = Make("helicopter", null, 0, 30, 100);
        game.Car = car;
        game.distance_Remaining = Label("distance", canvas);
        var timer = Make("timeManager").AddComponent<TimeManager>();
        timer.mGameManager = game;
        timer.timeGUI = Make("timeGUI", canvas);
        timer.timeText = Label("time", timer.timeGUI);
        // Time limits in seconds for levels 1 to 10, one per level index.
        timer.times = new float[] { 120, 120, 150, 120, 150, 120, 120, 150, 150, 150 };
        var objective = Make("objective").AddComponent<ObjectiveScript>();
        objective.Obj_Canvas = Make("objectiveCanvas", canvas);
        objective.missonTextDisplay = Label("mission", objective.Obj_Canvas);
        // One mission per level index: level 6 (index 5) is the snowmen level, and level 7 (index
        // 6) is the helicopter level. The rest name their finish.
        objective.missions = Enumerable.Range(1, 10).Select(n => n == 6 ? "Hit ten snowmen" : n == 7 ? "Stay near the helicopter" : "Reach the finish of level " + n).ToArray();
        var vinal = Make("vinalManager").AddComponent<VinalManager>();
        vinal.CarBodyMateril = CarBody;
        vinal.vinals = Decals(car);
        Make("ads").AddComponent<Kaizen>();
        var snowmanImage = Make("snowmanImage", canvas);
        snowmanImage.SetActive(false);
        var snowmanCount = Label("snowmen", snowmanImage);
        var coinsText = Label("coins", canvas);
        void Collect(GameObject g)
        {
            var collect = g.AddComponent<CoinCollection>();
            collect.Snowman_Image = snowmanImage;
            collect.Snowman_COUNT_toDisplay = snowmanCount;
            collect.coinsText = coinsText;
        }
        // The coin display carries its own CoinCollection, untagged, which keeps the text current once every coin is taken.
        Collect(coinsText.gameObject);

        // items[i] holds level i + 1's objects, and only the chosen level's stay active. goals[i]
        // lists that level's targets in the order they are reached.
        var items = new GameObject[10];
        var goals = new GameObject[10][];
        for (int i = 0; i < 10; i++)
        {
            items[i] = Make("level " + (i + 1));
            // Each finish is 150 units ahead of the car's start and is solid, so reaching it sends
            // OnCollisionEnter.
            var finish = Make("finish", items[i], 0, 0, 150);
            finish.AddComponent<Collider>();
            finish.AddComponent<DestinationManager>().Tag = "Player";
            goals[i] = new[] { finish };
            // Levels 3, 5, 8, 9 and 10 add a trigger checkpoint at z = 100 and hide the finish
            // until the checkpoint is reached.
            if (i is 2 or 4 or 7 or 8 or 9)
            {
                finish.SetActive(false);
                var checkpoint = Make("checkpoint", items[i], 0, 0, 100, "checkpoint");
                checkpoint.AddComponent<Collider>().isTrigger = true;
                checkpoint.AddComponent<MapMarker>();
                var next = checkpoint.AddComponent<NextDestination>();
                next.midDestination = checkpoint;
                next.finalFinish = finish;
                goals[i] = new[] { checkpoint, finish };
            }
            // The arrow starts on the first goal, which is the checkpoint where a level has one.
            Make("arrow", items[i], 0, 2, 0, "arrow").AddComponent<ArrowDirection>().Destination = goals[i][0];
            // Level 6 gets ten snowmen at z = 10, 20, …, 100, and each other level gets three
            // coins at z = 30, 60 and 90. All carry the coin tag that Goal looks for.
            for (int c = 0; c < (i == 5 ? 10 : 3); c++)
            {
                var coin = Make(i == 5 ? "snowman" : "coin", items[i], 0, 0, i == 5 ? 10 * (c + 1) : 30 * (c + 1), "coin");
                coin.AddComponent<Collider>().isTrigger = true;
                Collect(coin);
            }
            if (i == 3)
            {
                // Level 4's cube stands on the finish, so the car reaches both in the same step.
                var cube = Make("cube", items[i], 0, 0, 150);
                cube.AddComponent<Collider>().isTrigger = true;
                var hit = cube.AddComponent<CubeHitScript>();
                hit.cube = cube;
                hit.levelCompleteMenu = game.levelCompleteMenu;
            }
        }
        var positions = Make("playerPositionManager").AddComponent<PlayerPositionManager>();
        positions.levelItems = items;
        positions.playerHolder = car;
        var distance = Make("distanceCalculate").AddComponent<DistanceCalculate>();
        distance.PlayerCar = car;
        // Levels with a checkpoint get both of their goals; level 6 gets none.
        distance.Level1 = goals[0][0];
        distance.Level2 = goals[1][0];
        distance.Level3 = goals[2];
        distance.Level4 = goals[3][0];
        distance.Level5 = goals[4];
        distance.Level7 = goals[6][0];
        distance.Level8 = goals[7];
        distance.Level9 = goals[8];
        distance.Level10 = goals[9];
    }

    /// <summary>
    /// The physics: sends OnTriggerEnter (trigger) or OnCollisionEnter (solid) to each body the car
    /// has come within reach of since the last step.
    /// </summary>
    public static void Touch(GameObject car)
    {
        // Every active collider except the car's own is checked each step. FindObjectsOfType skips
        // inactive objects, so a hidden finish is never reached.
        foreach (var body in Object.FindObjectsOfType<Collider>().Where(b => b.gameObject != car))
        {
            if (Vector3.Distance(body.transform.position, car.transform.position) >= Reach)
                touching.Remove(body.gameObject);
            else if (touching.Add(body.gameObject))
                body.gameObject.SendMessage(body.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter",
                    body.isTrigger ? car.GetComponent<Collider>() : new Collision { gameObject = car });
        }
    }

    /// <summary>Where the player drives next: the nearest coin left, else where the arrow points.</summary>
    public static GameObject Goal(GameObject car) =>
        Object.FindObjectsOfType<CoinCollection>().Select(c => c.gameObject).Where(c => c.CompareTag("coin"))
            .OrderBy(c => Vector3.Distance(c.transform.position, car.transform.position)).FirstOrDefault()
        ?? Object.FindObjectOfType<ArrowDirection>()?.Destination;

    /// <summary>One frame of driving: the car moves toward target at Speed in game time, touches what it reaches, and the frame runs.</summary>
    public static void Drive(GameObject car, Vector3 target)
    {
        var way = target - car.transform.position;
        // The step is 2 units at timeScale 1 and 0 while the game is paused. The 0.1 matches the
        // length of a default frame.
        float step = Speed * 0.1f * Time.timeScale;
        // Within one step, the car lands exactly on the target, so callers can compare positions
        // for equality. From the origin to the coin at z = 30 takes 15 frames, the last one
        // snapping from z = 28.
        car.transform.position = way.magnitude <= step ? target : car.transform.position + way * (step / way.magnitude);
        // Contacts are sent before the frame runs, so the scripts' Update in that frame already
        // sees them.
        Touch(car);
        Engine.Frame();
    }
}
