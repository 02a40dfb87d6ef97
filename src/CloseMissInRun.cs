/// <summary>
/// Per run only: reads the current run's closeMisses directly, so the new RunStats from StartRun
/// starts the count again from zero.
/// </summary>
public class CloseMissInRun : Challenge
{
    private int missCount;
    public CloseMissInRun(int award, int missnumber) : base(award, "Make " + missnumber + " close misses in a single run.")
    {
        SpriteName = "icon_closemiss";
        missCount = missnumber;
    }

    public override bool CheckConditions()
    {
        return Reached(SceneController.Instance.runStats.closeMisses, missCount);
    }
}
