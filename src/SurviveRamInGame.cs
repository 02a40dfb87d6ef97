/// <summary>
/// Totals hummer passes across runs: Count reads PlayerPassed, which StartRun sets back to 0, and
/// adds each run's gain.
/// </summary>
public class SurviveRamInGame : Challenge
{
    private int ramCount;
    public SurviveRamInGame(int award, int ramnumber) : base(award, "Avoid police hummer " + ramnumber + " times in total.")
    {
        SpriteName = "icon_police";
        ramCount = ramnumber;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.hummer.PlayerPassed), ramCount);
    }
}
