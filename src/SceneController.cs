using UnityEngine;

/// <summary>
/// The scene's hub and the start: initializes the challenges, then starts and ends the runs.
/// </summary>
public class SceneController : MonoBehaviour
{
    public static SceneController Instance;

    public CarController carCtrl;
    public PlayerController playerCtrl;
    public PoliceController policeCtrl;
    public PoliceHummer hummer;
    public CivilCarsController civilCarsCtrl;
    public bool resetChallengesData;
    /// <summary>
    /// The player's speed in units a second.
    /// </summary>
    public float CurrentSpeed;
    public bool isDead;
    public RunStats runStats = new RunStats();

    public float SpeedValue
    {
        get { return CurrentSpeed; }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        ChallengesManager.Instance.Initialize();
        StartRun();
    }

    void Update()
    {
        if (!isDead)
        {
            ChallengesManager.Instance.UpdateChallanges();
        }
    }

    public void StartRun()
    {
        isDead = false;
        runStats = new RunStats();
        carCtrl.Coins = 0;
        hummer.PlayerPassed = 0;
        ChallengesManager.Instance.RestartChallenges();
        civilCarsCtrl.Restart();
        civilCarsCtrl.StartSpawn();
    }

    /// <summary>
    /// The run is over: its coins go to the saved total, and the challenges met are awarded and replaced.
    /// </summary>
    public void EndRun()
    {
        isDead = true;
        DataFile.instance.TotalCoins += carCtrl.Coins;
        ChallengesManager.Instance.CheckChallengesFinish();
        ChallengesManager.Instance.ShowNew();
    }
}
