using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scene that the scripts expect and plays its frames at 60 a
/// second. It also stands in for the player, calling what the driving, pick-up, police and shop code
/// would, and prints what a player would see.
/// Options: --reset (resetChallengesData), --low (Low quality), --buy ITEM (the shop, after the run).
/// </summary>
public static class Host
{
    public static SceneController Build(bool resetChallengesData, bool low)
    {
        // Clears objects, coroutines and started scripts from any earlier Build, and reseeds
        // Random.
        Engine.Reset();
        QualityManager.Instance.CurrentQuality = low ? QualityManager.Quality.Low : QualityManager.Quality.High;
        new GameObject("PlayerStart");
        GameObject player = new GameObject("Player");
        // AddComponent sends Awake at once, which sets SceneController.Instance; Start waits for
        // the first frame, and StartRun then uses carCtrl, hummer and civilCarsCtrl, so these must
        // be set before any Play.
        SceneController scene = new GameObject("SceneController").AddComponent<SceneController>();
        scene.playerCtrl = player.AddComponent<PlayerController>();
        scene.carCtrl = player.AddComponent<CarController>();
        scene.policeCtrl = new GameObject("Police").AddComponent<PoliceController>();
        scene.policeCtrl.policeCar = new GameObject("police_car");
        scene.hummer = new GameObject("PoliceHummer").AddComponent<PoliceHummer>();
        scene.resetChallengesData = resetChallengesData;
        // PlayerController moves the player this far along x each second and adds it to the run's
        // distance: 0.5 a frame at 60 frames a second.
        scene.CurrentSpeed = 30f;

        CivilCarsController traffic = new GameObject("Traffic").AddComponent<CivilCarsController>();
        // Lanes 0 to 3 go the player's way, slower than the player; lanes 4 and 5 come towards it.
        traffic.lanesSpeeds = new float[] { -14f, -12f, -10f, -8f, 4f, 6f };
        traffic.lanesQueuesMinDistances = new List<int> { 30, 30, 30, 30, 20, 20 };
        traffic.lanesQueuesMaxDistances = new List<int> { 60, 60, 60, 60, 40, 40 };
        scene.civilCarsCtrl = traffic;

        GameObject bonus = new GameObject("Coins50");
        bonus.AddComponent<TrailRenderer>().enabled = false;
        bonus.AddComponent<BoxCollider>().enabled = false;
        GameObject model = new GameObject("coins50_model");
        model.AddComponent<Animation>().enabled = false;
        model.transform.parent = bonus.transform;
        Coins50 coins50 = bonus.AddComponent<Coins50>();
        coins50.amplitude = 3;
        coins50.frequency = 2;

        MenuController menu = new GameObject("Menu").AddComponent<MenuController>();
        menu.challenges = menu.gameObject.AddComponent<ChallengesPanel>();
        menu.challengeCompleted = menu.gameObject.AddComponent<ChallengeCompletedPanel>();
        return scene;
    }

    public static void Play(float seconds)
    {
        // Rounds to whole frames: 3 s gives 180, 1.5 s gives 90, and 1/60 s gives exactly one.
        for (int i = 0; i < Math.Round(seconds * 60f); i++)
        {
            Engine.Frame(1f / 60f);
        }
    }

    /// <summary>
    /// The traffic cars out of the pool.
    /// </summary>
    public static List<GameObject> CarsOnRoad()
    {
        return GameObject.FindGameObjectsWithTag("carModels").Where(c => c.name == "traffic_car" && c.collider.enabled).ToList();
    }

    public static int Lane(GameObject car)
    {
        // Inverts the lane layout z = 22.8 + 2.48 × lane, rounding away float error: z 27.76 gives
        // (27.76 − 22.8) / 2.48 = 2, so lane 2.
        return (int)Math.Round((car.transform.position.z - 22.8f) / 2.48f);
    }

    public static void Main(string[] args)
    {
        SceneController scene = Build(args.Contains("--reset"), args.Contains("--low"));
        Transform player = scene.playerCtrl.transform;
        Transform bonus = GameObject.Find("Coins50").transform;
        Play(3f);
        ShowTraffic(player);

        GameObject coin = new GameObject("magnet_coin");
        coin.AddComponent<Coin>();
        // As a child of the player it keeps its offset of 6 ahead and 2 across while the player
        // moves, unless a script moves or collects it.
        coin.transform.parent = player;
        coin.transform.localPosition = new Vector3(6f, 0f, 2f);
        Play(1f);
        Debug.Log("Magnet coin " + (GameObject.Find("magnet_coin") == null ? "collected" : "missed") + ", coins this run: " + scene.carCtrl.Coins);

        bonus.GetComponent<Coins50>().SpawnCoin();
        Debug.Log("Bonus of 50 coins " + (bonus.position.x - player.position.x) + " ahead, in the middle of the road at z " + bonus.position.z);
        scene.civilCarsCtrl.SpawnPolice();
        // police_car starts at x 0; PoliceController.SpawnPolice, once started, places it a frame
        // later at the player's x plus 60, which is far from 0 by now, so this steps single frames
        // until it has moved.
        while (scene.policeCtrl.policeCar.transform.position.x == 0f)
        {
            Play(1f / 60f);
        }
        Debug.Log("Police car in lane " + Lane(scene.policeCtrl.policeCar) + ", " + (int)(scene.policeCtrl.policeCar.transform.position.x - player.position.x) + " ahead");

        scene.civilCarsCtrl.PauseSpawn();
        Play(1f);
        Debug.Log("Spawn paused: " + CarsOnRoad().Count + " cars on the road");
        scene.civilCarsCtrl.StartSpawn();
        GameObject crashed = CarsOnRoad().OrderBy(c => c.transform.position.x).Last();
        scene.civilCarsCtrl.CrashCar(crashed);
        scene.runStats.crashedCars++;
        Play(1.5f);
        Debug.Log("Crashed car in lane " + Lane(crashed) + " stopped, kinematic: " + crashed.rigidbody.isKinematic + ", collider on: " + crashed.collider.enabled);

        // What the driving, pick-up and police code would count.
        RunStats stats = scene.runStats;
        stats.closeMisses = 5;
        stats.scratches = 4;
        stats.policeBlockades = 4;
        stats.hearts = 5;
        stats.bonuses = 3;
        stats.extraCoins = 2;
        stats.oilSpills = 3;
        stats.crashedPolice = 3;
        stats.onGoingDistance = 700f;
        stats.betweenLanesDistance = 700f;
        stats.slowestLaneDistance = 700f;
        scene.hummer.PlayerPassed = 2;
        // 1800 frames, about 900 more units of distance; SceneController.Update calls
        // UpdateChallanges on each of them while the run lasts.
        Play(30f);
        Debug.Log("Bonus " + (bonus.position.x == 0f ? "reset once behind the player" : "still on the road"));
        ShowTraffic(player);

        // Sets isDead, which stops the player and the per-frame challenge checks, and adds the
        // run's coins to the saved total.
        scene.EndRun();
        Debug.Log("Run over after " + (int)stats.distance + " m. Total coins: " + DataFile.instance.TotalCoins);
        MenuController.Instance.challenges.Show();
        int buy = Array.IndexOf(args, "--buy");
        if (buy >= 0 && buy + 1 < args.Length)
        {
            Debug.Log("Shop: bought " + args[buy + 1]);
            ChallengesManager.Instance.CheckChallengesShop(args[buy + 1]);
        }

        scene.StartRun();
        Debug.Log("Second run");
        Play(3f);
        ShowTraffic(player);
        // After --buy Magnet, BuyAndUseMagnet has progress 1, so this use lets the next frames'
        // checks finish it if it is among the challenges checked.
        scene.runStats.magnetsUsed = 1;
        Play(1f);
        scene.EndRun();
        Debug.Log("Run over after " + (int)scene.runStats.distance + " m. Total coins: " + DataFile.instance.TotalCoins);
        MenuController.Instance.challenges.Show();
    }

    private static void ShowTraffic(Transform player)
    {
        for (int lane = 0; lane < 6; lane++)
        {
            IEnumerable<int> ahead = CarsOnRoad().Where(c => Lane(c) == lane).Select(c => (int)(c.transform.position.x - player.position.x));
            Debug.Log("Lane " + lane + ": cars at " + string.Join(", ", ahead) + " ahead");
        }
    }
}
