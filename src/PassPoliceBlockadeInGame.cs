/// <summary>
/// Totals passed blockades over all runs; Count adds only the gain since its last check this run,
/// so repeated checks do not count twice.
/// </summary>
public class PassPoliceBlockadeInGame : Challenge
{
    private int blockadeCount;
    public PassPoliceBlockadeInGame(int award, int blockadenumber) : base(award, "Pass " + blockadenumber + " police blockades in total.")
    {
        SpriteName = "icon_police";
        blockadeCount = blockadenumber;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.policeBlockades), blockadeCount);
    }
}
