/*
 * Xunit tests that drive a Unity scene through the Host helpers and check traffic, coins, the
 * bonus pickup and challenges. Each test builds a scene on a fresh temporary save file with Scene,
 * moves simulated time forward with Host.Play, then asserts on scene objects and saved values. The
 * tests share singletons: ChallengesManager.Instance, SceneController.Instance,
 * MenuController.Instance and DataFile.instance. Test parallelization is therefore turned off for
 * the whole assembly. Scene must set the save file before Restart builds the scene, because
 * Restart reads challenges back from that file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Read once per test instance. Tests change its activeChallanges after Scene(), so they assume
    /// Scene and Restart keep the same manager object.
    /// </summary>
    private ChallengesManager manager = ChallengesManager.Instance;

    /// <summary>
    /// The example's scene on a new save file, after its first frame (the start of the run).
    /// </summary>
    private static SceneController Scene(bool reset = true, bool low = false)
    {
        // A new empty temporary file gives each test a clean save, and Restart can reuse it to act
        // like a relaunch.
        DataFile.instance = new DataFile(Path.GetTempFileName());
        return Restart(reset, low);
    }

    /// <summary>
    /// The scene anew on the same save file, as the program's next start.
    /// </summary>
    private static SceneController Restart(bool reset, bool low = false)
    {
        // Emptying the singleton's list first means the built scene gets its challenges from the
        // save file, not from an earlier test.
        ChallengesManager.Instance.activeChallanges.Clear();
        SceneController scene = Host.Build(reset, low);
        // One 60 Hz frame lets start-up logic run before the caller asserts anything.
        Host.Play(1f / 60f);
        return scene;
    }

    private static float PlayerX()
    {
        // Traffic and bonus positions are checked against this x value, not against world zero.
        return SceneController.Instance.playerCtrl.transform.position.x;
    }

    [Fact]
    public void TrafficSpawnsInEveryLaneMovesAtItsSpeedAndPools()
    {
        CivilCarsController traffic = Scene().civilCarsCtrl;
        // The pool holds 20 traffic_car models, and carQueue starts with one entry for each lane,
        // 0 through 5.
        Assert.Equal(20, GameObject.FindGameObjectsWithTag("carModels").Count(c => c.name == "traffic_car"));
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, traffic.carQueue.Values.OrderBy(l => l));
        Host.Play(10f);
        List<GameObject> road = Host.CarsOnRoad();
        Assert.Equal(6, road.Select(Host.Lane).Distinct().Count());
        // After 10 s every lane has cars, and each car lies between 20 units behind and 60 units
        // ahead of the player.
        Assert.All(road, c => Assert.InRange(c.transform.position.x - PlayerX(), -20f, 60f));
        Dictionary<GameObject, float> before = road.ToDictionary(c => c, c => c.transform.position.x);
        Host.Play(1f / 60f);
        foreach (GameObject car in road)
        {
            // In one frame a car moves toward -x by its lane speed divided by 60; a lane speed of
            // 30 moves it 0.5 units. Lanes 4 and 5 face -180 degrees and the others face 0.
            Assert.Equal(before[car] - traffic.lanesSpeeds[Host.Lane(car)] / 60f, car.transform.position.x, 3);
            Assert.Equal(Host.Lane(car) >= 4 ? -180f : 0f, car.transform.rotation.eulerAngles.y);
        }
    }

    [Fact]
    public void PauseClearsCarsAheadAndResumeHonoursTheFreeze()
    {
        CivilCarsController traffic = Scene().civilCarsCtrl;
        Host.Play(3f);
        List<GameObject> road = Host.CarsOnRoad();
        // Moving the car 100 units forward puts it ahead of the player. After the pause its
        // collider is off, but it stays on the road.
        road[0].transform.position += new Vector3(100f, 0f, 0f);
        traffic.PauseSpawn();
        Host.Play(2f);
        Assert.False(road[0].collider.enabled);
        Assert.Subset(new HashSet<GameObject>(road), new HashSet<GameObject>(Host.CarsOnRoad()));

        // While traffic is frozen, StartSpawn leaves the cleared queue empty. With PauseSpawn
        // called in between, the next StartSpawn refills it with one entry per lane.
        traffic.FreezeTraffic(true);
        traffic.carQueue.Clear();
        traffic.StartSpawn();
        Assert.Empty(traffic.carQueue);
        traffic.PauseSpawn();
        traffic.StartSpawn();
        Assert.Equal(6, traffic.carQueue.Count);
    }

    [Fact]
    public void SpawnPolicePutsThePoliceCarInLane2()
    {
        SceneController scene = Scene();
        scene.civilCarsCtrl.SpawnPolice();
        Host.Play(5f);
        // The police car ends up in lane 2 and away from x = 0.
        Assert.Equal(2, Host.Lane(scene.policeCtrl.policeCar));
        Assert.NotEqual(0f, scene.policeCtrl.policeCar.transform.position.x);
    }

    [Fact]
    public void CrashedCarStopsAndIsFrozenASecondLater()
    {
        CivilCarsController traffic = Scene().civilCarsCtrl;
        Host.Play(3f);
        GameObject car = Host.CarsOnRoad().OrderBy(c => c.transform.position.x).Last();
        // The body is made dynamic and unconstrained so the test can see CrashCar freeze it later.
        car.rigidbody.isKinematic = false;
        car.rigidbody.constraints = RigidbodyConstraints.None;
        float x = car.transform.position.x;
        traffic.CrashCar(car);
        Host.Play(0.5f);
        // Half a second after the crash the car has not moved and is still dynamic. By 1.1 s it is
        // kinematic, frozen on all axes and has no collider.
        Assert.Equal(x, car.transform.position.x);
        Assert.False(car.rigidbody.isKinematic);
        Host.Play(0.6f);
        Assert.True(car.rigidbody.isKinematic);
        Assert.Equal(RigidbodyConstraints.FreezeAll, car.rigidbody.constraints);
        Assert.False(car.collider.enabled);
    }

    [Fact]
    public void StopSpawnAndRestartPoolTheCars()
    {
        CivilCarsController traffic = Scene().civilCarsCtrl;
        Host.Play(3f);
        List<GameObject> road = Host.CarsOnRoad();
        road[0].transform.position += new Vector3(100f, 0f, 0f);
        // StopSpawn is a coroutine, so it only works when started and given time to run. The car
        // pushed ahead goes back to x = 0, the others stay, and after Restart and one frame no
        // cars are on the road.
        traffic.StartCoroutine(traffic.StopSpawn());
        Host.Play(0.1f);
        Assert.Empty(traffic.carQueue);
        Assert.Equal(Vector3.zero.x, road[0].transform.position.x);
        Assert.Subset(new HashSet<GameObject>(road.Skip(1)), new HashSet<GameObject>(Host.CarsOnRoad()));
        traffic.Restart();
        Host.Play(1f / 60f);
        Assert.Empty(Host.CarsOnRoad());
    }

    [Fact]
    public void GetLaneSpeedGivesEachLaneItsSpeed()
    {
        CivilCarsController traffic = Scene().civilCarsCtrl;
        for (int lane = 0; lane < 6; lane++)
        {
            // GetLaneSpeed returns the same value as lanesSpeeds for each of the six lanes.
            Assert.Equal(traffic.lanesSpeeds[lane], traffic.GetLaneSpeed(lane));
        }
    }

    [Fact]
    public void QualitySetsDetailAndLightProbesAndCarsPlayTheirEngines()
    {
        // At low quality no car model has children and no car has a LightProbesHelper.
        Scene(low: true);
        Assert.All(GameObject.FindGameObjectsWithTag("carModels"), c => Assert.Equal(0, c.transform.childCount));
        Assert.Null(GameObject.Find("traffic_car").GetComponent<LightProbesHelper>());

        CivilCarsController traffic = Scene().civilCarsCtrl;
        GameObject[] cars = GameObject.FindGameObjectsWithTag("carModels");
        // At default quality at least one model has a child. Each car has its own probe anchor,
        // and that anchor's transform is the renderer's anchor. Some cars have an AudioSource, but
        // not all of them.
        Assert.Contains(cars, c => c.transform.childCount == 1);
        List<GameObject> anchors = cars.Select(c => c.GetComponent<LightProbesHelper>().lightProbeAnchor).ToList();
        Assert.Equal(cars.Length, anchors.Distinct().Count());
        Assert.All(cars, c => Assert.Same(c.renderer.lightProbeAnchor, c.GetComponent<LightProbesHelper>().lightProbeAnchor.transform));
        Assert.InRange(cars.Count(c => c.audio != null), 1, cars.Length - 1);

        Host.Play(10f);
        List<GameObject> sounding = Host.CarsOnRoad().Where(c => c.audio != null).ToList();
        Assert.NotEmpty(sounding);
        Assert.All(sounding, c => Assert.True(c.audio.isPlaying));
        // A playing engine's volume is SoundVolume times volumePercentage; 0.8 times 0.5 gives
        // 0.4.
        Assert.All(sounding, c => Assert.Equal(MusicManager.Instance.SoundVolume * traffic.volumePercentage, c.audio.volume));
    }

    [Fact]
    public void CoinOnTheCarIsCollected()
    {
        SceneController scene = Scene();
        GameObject coin = new GameObject("coin");
        coin.AddComponent<Coin>();
        // Parented to the player car at local offset (6, 0, 2), the coin moves with the car.
        // Within a second it is collected, adding one coin and destroying the object.
        coin.transform.parent = scene.carCtrl.transform;
        coin.transform.localPosition = new Vector3(6f, 0f, 2f);
        Host.Play(1f);
        Assert.Equal(1, scene.carCtrl.Coins);
        Assert.Null(GameObject.Find("coin"));
    }

    [Fact]
    public void BonusWeavesAheadThenResetsBehind()
    {
        SceneController scene = Scene();
        GameObject bonus = GameObject.Find("Coins50");
        bonus.GetComponent<Coins50>().SpawnCoin();
        float start = bonus.transform.position.x;
        // The bonus appears 80 units ahead of the player, centred between firstLane and lastLane.
        Assert.Equal(PlayerX() + 80f, start);
        Assert.Equal((PlayerController.firstLane + PlayerController.lastLane) / 2f, bonus.transform.position.z, 3);
        Host.Play(0.25f);
        // A second SpawnCoin at 0.25 s finds the trail still off.
        bonus.GetComponent<Coins50>().SpawnCoin();
        Assert.False(bonus.GetComponent<TrailRenderer>().enabled);
        Host.Play(0.5f);
        Assert.True(bonus.GetComponent<TrailRenderer>().enabled);
        // The x position is measured from the first spawn over the full 0.75 s, at 0.9 of scene
        // speed. At speed 20 that is 20 times 0.9 times 0.75, or 13.5 units. Its z stays within 3
        // units of the lane bounds.
        Assert.Equal(start + 0.9f * scene.CurrentSpeed * 0.75f, bonus.transform.position.x, 2);
        Assert.InRange(bonus.transform.position.z, PlayerController.firstLane - 3f, PlayerController.lastLane + 3f);
        Host.Play(40f);
        // After 40 s the bonus is back at x = 0 with its collider off.
        Assert.Equal(0f, bonus.transform.position.x);
        Assert.False(bonus.collider.enabled);
    }

    [Fact]
    public void ChallengesAreDrawnFromLevel1KeptAndResetAfresh()
    {
        Scene();
        List<int> drawn = manager.activeChallanges.Select(c => c.ID).ToList();
        Assert.Equal(3, drawn.Count);
        // Three challenges are drawn, with IDs from 1 to challengeLevel[1], and all are flagged
        // new. Progress is then saved for the first one.
        Assert.All(drawn, id => Assert.InRange(id, 1, STRChallenges.challengeLevel[1]));
        Assert.Equal(new[] { true, true, true }, MenuController.Instance.challenges.isNew);
        DataFile.instance.SaveIntValue("ChallengeProgress" + drawn[0], 7);

        // Restarting without reset keeps the same IDs and clears every new flag. Restarting with
        // reset zeroes the saved progress and flags all three as new again.
        Restart(false);
        Assert.Equal(drawn, manager.activeChallanges.Select(c => c.ID));
        Assert.Equal(new bool[3], MenuController.Instance.challenges.isNew);

        Restart(true);
        Assert.Equal(0, DataFile.instance.LoadIntValue("ChallengeProgress" + drawn[0]));
        Assert.Equal(new[] { true, true, true }, MenuController.Instance.challenges.isNew);
    }

    [Fact]
    public void ChallengeMetDuringTheRunIsShownAndAwarded()
    {
        SceneController scene = Scene();
        // Five close misses meet this challenge within one frame of the run, which shows it and
        // adds 50 coins.
        CloseMissInRun closeMiss = new CloseMissInRun(50, 5);
        manager.activeChallanges[0] = closeMiss;
        scene.runStats.closeMisses = 5;
        Host.Play(1f / 60f);
        Assert.True(closeMiss.Status);
        Assert.Same(closeMiss, MenuController.Instance.challengeCompleted.challenge);
        Assert.Equal(50, scene.carCtrl.Coins);
    }

    [Fact]
    public void EndRunAwardsChallengeMetAtTheEndAndMarksItsReplacement()
    {
        SceneController scene = Scene();
        FinishBetweenInRun finish = new FinishBetweenInRun(50, 500, 600);
        manager.activeChallanges[0] = finish;
        scene.runStats.distance = 550f;
        // A distance of 550 does not complete it during the run. EndRun completes it, adds 50
        // beyond the run's coins to TotalCoins and removes it. Only the third isNew flag is then
        // set.
        Host.Play(1f / 60f);
        Assert.False(finish.Status);
        scene.EndRun();
        Assert.Same(finish, MenuController.Instance.challengeCompleted.challenge);
        Assert.Equal(scene.carCtrl.Coins + 50, DataFile.instance.TotalCoins);
        Assert.DoesNotContain(finish, manager.activeChallanges);
        Assert.Equal(new[] { false, false, true }, MenuController.Instance.challenges.isNew);
    }

    [Fact]
    public void DrawReachesTheLastLevelAndStopsAfterIt()
    {
        Scene();
        int last = STRChallenges.challengeLevel[15];
        List<IChallenge> active = manager.activeChallanges;
        // Finishing every active challenge, at most 100 times, keeps drawing until the ID
        // challengeLevel[15] appears.
        for (int draw = 0; draw < 100 && !active.Any(c => c.ID == last); draw++)
        {
            active.ForEach(c => ((Challenge)c).SetFinished());
            manager.CheckChallengesFinish();
        }
        IChallenge lastOne = active.Single(c => c.ID == last);
        active.Remove(lastOne);
        active.ForEach(c => ((Challenge)c).SetFinished());
        manager.CheckChallengesFinish();
        // With the last-level challenge held back, finishing the others draws nothing new.
        Assert.Equal(new[] { lastOne }, active);

        ((Challenge)lastOne).SetFinished();
        // Finishing the last one empties the list, and each of the three save slots stores -1.
        manager.CheckChallengesFinish();
        Assert.Empty(active);
        Assert.All(new[] { 1, 2, 3 }, slot => Assert.Equal(-1, DataFile.instance.LoadIntValue("Challenge" + slot)));
    }

    [Fact]
    public void ShopChallengeIsAwardedAndReplacedWhileAlive()
    {
        SceneController scene = Scene();
        BuyAnyUpgrade upgrade = new BuyAnyUpgrade(150);
        manager.activeChallanges[0] = upgrade;
        // Buying "Magnet" does not count. "MagnetUpgrade" completes the challenge, adds 150 coins
        // and puts a replacement in, so three remain.
        manager.CheckChallengesShop("Magnet");
        Assert.False(upgrade.Status);
        manager.CheckChallengesShop("MagnetUpgrade");
        Assert.Same(upgrade, MenuController.Instance.challengeCompleted.challenge);
        Assert.Equal(150, scene.carCtrl.Coins);
        Assert.DoesNotContain(upgrade, manager.activeChallanges);
        Assert.Equal(3, manager.activeChallanges.Count);
    }

    [Fact]
    public void RunGameLongAndBuyThenUseChallengesCountTheirWay()
    {
        SceneController scene = Scene();
        ScratchInRun scratches = new ScratchInRun(100, 4);
        CrashCarInGame crashes = new CrashCarInGame(100, 5);
        BuyAndUseMagnet magnet = new BuyAndUseMagnet(50);
        SurviveRamInRun ram = new SurviveRamInRun(50, 2);
        List<IChallenge> kinds = new List<IChallenge> { scratches, crashes, magnet, ram };
        manager.activeChallanges.Clear();
        manager.activeChallanges.AddRange(kinds);
        scene.StartRun();
        // Each of two runs records 3 scratches, 3 crashed cars, 1 magnet use and PlayerPassed 1,
        // and one magnet is bought after each run.
        for (int run = 0; run < 2; run++)
        {
            Assert.All(kinds, c => Assert.False(c.Status));
            scene.runStats.scratches = 3;
            scene.runStats.crashedCars = 3;
            scene.runStats.magnetsUsed = 1;
            scene.hummer.PlayerPassed = 1;
            Host.Play(0.5f);
            scene.EndRun();
            manager.CheckChallengesShop("Magnet");
            scene.StartRun();
        }
        // Scratches reset every run, so 3 never reaches 4. Crashes add up across the game, so 6
        // meets 5. Ram needs PlayerPassed 2 within one run.
        Assert.False(scratches.Status);
        Assert.True(crashes.Status);
        Assert.True(magnet.Status);
        Assert.False(ram.Status);
        scene.hummer.PlayerPassed = 2;
        Host.Play(1f / 60f);
        Assert.True(ram.Status);
    }
}
