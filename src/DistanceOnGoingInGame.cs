/// <summary>
/// Totals meters in the oncoming lanes over all runs: progress 300 plus a run reaching 700 gives
/// 1000, meeting a target of 1000.
/// </summary>
public class DistanceOnGoingInGame : Challenge
{
    private int distance;
    public DistanceOnGoingInGame(int award, int meters) : base(award, "Drive " + meters + " m in the oncoming lanes in total.")
    {
        SpriteName = "icon_ongoing";
        distance = meters;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.onGoingDistance), distance);
    }
}
