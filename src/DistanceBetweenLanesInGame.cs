/// <summary>
/// Adds whole meters driven astride lane lines to saved progress; Count truncates, so a run total
/// of 12.9 m adds 12.
/// </summary>
public class DistanceBetweenLanesInGame : Challenge
{
    private int distance;
    public DistanceBetweenLanesInGame(int award, int meters) : base(award, "Drive " + meters + " m between lanes in total.")
    {
        SpriteName = "icon_betweenlanes";
        distance = meters;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.betweenLanesDistance), distance);
    }
}
