/// <summary>
/// Totals oil spills over all runs: progress keeps the earlier runs' count, and Count adds this
/// run's new spills before the comparison.
/// </summary>
public class DriveOnOilSpillInGame : Challenge
{
    private int oilSpillCount;
    public DriveOnOilSpillInGame(int award, int oilspillnumber) : base(award, "Drive over " + oilspillnumber + " oil spills in total.")
    {
        SpriteName = "icon_oil";
        oilSpillCount = oilspillnumber;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.oilSpills), oilSpillCount);
    }
}
