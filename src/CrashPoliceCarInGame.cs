/// <summary>
/// Totals crashedPolice across runs; Count adds only the whole-number gain since its last check
/// this run, then progress is compared.
/// </summary>
public class CrashPoliceCarInGame : Challenge
{
    private int policeCount;
    public CrashPoliceCarInGame(int award, int policenumber) : base(award, "Crash " + policenumber + " police cars in total.")
    {
        SpriteName = "icon_police";
        policeCount = policenumber;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.crashedPolice), policeCount);
    }
}
