/// <summary>
/// Totals crashed cars across runs via Count: with a target of 10 and progress 8, it is met once
/// this run counts 2.
/// </summary>
public class CrashCarInGame : Challenge
{
    private int carCount;
    public CrashCarInGame(int award, int carnumber) : base(award, "Crash " + carnumber + " cars in total.")
    {
        SpriteName = "icon_crash";
        carCount = carnumber;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.crashedCars), carCount);
    }
}
