/// <summary>
/// Met by the current run's distance alone, which PlayerController raises each frame by speed times
/// frame time.
/// </summary>
public class DistanceInRun : Challenge
{
    private int distance;
    public DistanceInRun(int award, int meters) : base(award, "Drive " + meters + " m in a single run.")
    {
        SpriteName = "icon_distance";
        distance = meters;
    }

    public override bool CheckConditions()
    {
        return Reached(SceneController.Instance.runStats.distance, distance);
    }
}
