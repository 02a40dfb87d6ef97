/// <summary>
/// Checks this run's slowestLaneDistance against the target directly; once reached, Status stays
/// true, since Reached never clears it.
/// </summary>
public class DistanceSlowestLaneInRun : Challenge
{
    private int distance;
    public DistanceSlowestLaneInRun(int award, int meters) : base(award, "Drive " + meters + " m in the slowest lane in a single run.")
    {
        SpriteName = "icon_slowestlane";
        distance = meters;
    }

    public override bool CheckConditions()
    {
        return Reached(SceneController.Instance.runStats.slowestLaneDistance, distance);
    }
}
