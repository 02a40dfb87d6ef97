/// <summary>
/// Compares only the current run's nitroDistance with the target; StartRun's new RunStats starts it
/// again at zero.
/// </summary>
public class DistanceNitroInRun : Challenge
{
    private int distance;
    public DistanceNitroInRun(int award, int meters) : base(award, "Drive " + meters + " m on nitro in a single run.")
    {
        SpriteName = "icon_nitro";
        distance = meters;
    }

    public override bool CheckConditions()
    {
        return Reached(SceneController.Instance.runStats.nitroDistance, distance);
    }
}
