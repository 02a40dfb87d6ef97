/// <summary>
/// Totals hearts across runs: Count adds each run's increase to saved progress, and Restart resets
/// only the per-run baseline.
/// </summary>
public class CollectHeartsInGame : Challenge
{
    private int heartCount;
    public CollectHeartsInGame(int award, int heartnumber) : base(award, "Collect " + heartnumber + " hearts in total.")
    {
        SpriteName = "icon_heart";
        heartCount = heartnumber;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.hearts), heartCount);
    }
}
