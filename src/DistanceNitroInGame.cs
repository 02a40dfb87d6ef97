/// <summary>
/// Totals nitroDistance over runs via Count; each check adds only the rise in its whole-meter value
/// since the last one.
/// </summary>
public class DistanceNitroInGame : Challenge
{
    private int distance;
    public DistanceNitroInGame(int award, int meters) : base(award, "Drive " + meters + " m on nitro in total.")
    {
        SpriteName = "icon_nitro";
        distance = meters;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.nitroDistance), distance);
    }
}
