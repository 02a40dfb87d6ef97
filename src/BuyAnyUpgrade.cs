/// <summary>
/// Any bought item whose name ends in Upgrade finishes it; ShopBuy then returns Status, which stays
/// true.
/// </summary>
public class BuyAnyUpgrade : Challenge
{
    public BuyAnyUpgrade(int award) : base(award, "Buy any upgrade.")
    {
        SpriteName = "icon_upgrade";
    }

    public override bool ShopBuy(string item)
    {
        if (item.EndsWith("Upgrade"))
        {
            SetFinished();
        }
        return Status;
    }
}
