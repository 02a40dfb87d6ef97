/// <summary>
/// Bought in the shop (progress 1), then used in a run.
/// </summary>
public class BuyAndUseSecondChance : Challenge
{
    public BuyAndUseSecondChance(int award) : base(award, "Buy a second chance and use it in a run.")
    {
        SpriteName = "icon_secondchance";
    }

    public override bool ShopBuy(string item)
    {
        if (item == "SecondChance")
        {
            progress = 1;
        }
        return false;
    }

    public override bool CheckConditions()
    {
        return progress == 1 && Reached(SceneController.Instance.runStats.secondChancesUsed, 1);
    }
}
