/// <summary>
/// Per-run check: the current run's scratches must reach the target before StartRun replaces
/// RunStats and the count starts again at zero.
/// </summary>
public class ScratchInRun : Challenge
{
    private int scratchCount;
    public ScratchInRun(int award, int scratchnumber) : base(award, "Scratch " + scratchnumber + " cars in a single run.")
    {
        SpriteName = "icon_scratch";
        scratchCount = scratchnumber;
    }

    public override bool CheckConditions()
    {
        return Reached(SceneController.Instance.runStats.scratches, scratchCount);
    }
}
