/// <summary>
/// Reads this run's policeBlockades directly, so blockades from earlier runs do not count; reaching
/// the target in one run finishes it for good.
/// </summary>
public class PassPoliceBlockadeInRun : Challenge
{
    private int blockadeCount;
    public PassPoliceBlockadeInRun(int award, int blockadenumber) : base(award, "Pass " + blockadenumber + " police blockades in a single run.")
    {
        SpriteName = "icon_police";
        blockadeCount = blockadenumber;
    }

    public override bool CheckConditions()
    {
        return Reached(SceneController.Instance.runStats.policeBlockades, blockadeCount);
    }
}
