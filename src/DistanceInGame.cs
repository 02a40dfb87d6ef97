/// <summary>
/// Totals whole meters over all runs through Count, fed by the distance PlayerController adds each
/// frame while alive.
/// </summary>
public class DistanceInGame : Challenge
{
    private int distance;
    public DistanceInGame(int award, int meters) : base(award, "Drive " + meters + " m in total.")
    {
        SpriteName = "icon_distance";
        distance = meters;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.distance), distance);
    }
}
