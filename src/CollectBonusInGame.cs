/// <summary>
/// Totals bonuses across runs: Count adds the run's new bonuses to saved progress, so progress 7
/// plus a run reaching 3 gives 10.
/// </summary>
public class CollectBonusInGame : Challenge
{
    private int bonusCount;
    public CollectBonusInGame(int award, int bonusnumber) : base(award, "Collect " + bonusnumber + " bonuses in total.")
    {
        SpriteName = "icon_bonus";
        bonusCount = bonusnumber;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.bonuses), bonusCount);
    }
}
