/// <summary>
/// Totals police catches across runs through Count; each run adds at most 1, since caughtByPolice
/// is 1 once caught.
/// </summary>
public class CaughtByPolice : Challenge
{
    private int caughtCount;
    public CaughtByPolice(int award, int caughtnumber) : base(award, "Get caught by the police " + caughtnumber + " times.")
    {
        SpriteName = "icon_police";
        caughtCount = caughtnumber;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.caughtByPolice), caughtCount);
    }
}
