/// <summary>
/// Totals slowest-lane meters across runs via Count: a check at 250.7 m after one at 100.2 m adds
/// 150 to progress.
/// </summary>
public class DistanceSlowestLaneInGame : Challenge
{
    private int distance;
    public DistanceSlowestLaneInGame(int award, int meters) : base(award, "Drive " + meters + " m in the slowest lane in total.")
    {
        SpriteName = "icon_slowestlane";
        distance = meters;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.slowestLaneDistance), distance);
    }
}
