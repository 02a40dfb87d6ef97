/// <summary>
/// Uses the current run's onGoingDistance only; the target must be reached within one run, since
/// each run starts a fresh RunStats.
/// </summary>
public class DistanceOnGoingInRun : Challenge
{
    private int distance;
    public DistanceOnGoingInRun(int award, int meters) : base(award, "Drive " + meters + " m in the oncoming lanes in a single run.")
    {
        SpriteName = "icon_ongoing";
        distance = meters;
    }

    public override bool CheckConditions()
    {
        return Reached(SceneController.Instance.runStats.onGoingDistance, distance);
    }
}
