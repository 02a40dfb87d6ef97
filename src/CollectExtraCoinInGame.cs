/// <summary>
/// Totals 50-coin bonuses across runs through Count, which adds only the rise in extraCoins since
/// its last check in this run.
/// </summary>
public class CollectExtraCoinInGame : Challenge
{
    private int extraCoinCount;
    public CollectExtraCoinInGame(int award, int extracoinnumber) : base(award, "Catch " + extracoinnumber + " 50-coin bonuses in total.")
    {
        SpriteName = "icon_extracoin";
        extraCoinCount = extracoinnumber;
    }

    public override bool CheckConditions()
    {
        return Reached(Count(SceneController.Instance.runStats.extraCoins), extraCoinCount);
    }
}
