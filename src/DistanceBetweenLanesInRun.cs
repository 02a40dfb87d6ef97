/// <summary>
/// Compares this run's betweenLanesDistance, a float, directly with the target, so nothing carries
/// over and fractions count: 499.5 m misses 500.
/// </summary>
public class DistanceBetweenLanesInRun : Challenge
{
    private int distance;
    public DistanceBetweenLanesInRun(int award, int meters) : base(award, "Drive " + meters + " m between lanes in a single run.")
    {
        SpriteName = "icon_betweenlanes";
        distance = meters;
    }

    public override bool CheckConditions()
    {
        return Reached(SceneController.Instance.runStats.betweenLanesDistance, distance);
    }
}
