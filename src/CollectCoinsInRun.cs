/// <summary>
/// Reads CarController.Coins, which StartRun sets to 0, so only coins picked up or added during the
/// current run count.
/// </summary>
public class CollectCoinsInRun : Challenge
{
    private int coinCount;
    public CollectCoinsInRun(int award, int coins) : base(award, "Collect " + coins + " coins in a single run.")
    {
        SpriteName = "icon_coins";
        coinCount = coins;
    }

    public override bool CheckConditions()
    {
        return Reached(SceneController.Instance.carCtrl.Coins, coinCount);
    }
}
