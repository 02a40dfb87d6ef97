/// <summary>
/// Bought in the shop (progress 1), then used in a run.
/// </summary>
public class BuyAndUseMagnet : Challenge
{
    public BuyAndUseMagnet(int award) : base(award, "Buy a magnet and use it in a run.")
    {
        SpriteName = "icon_magnet";
    }

    public override bool ShopBuy(string item)
    {
        if (item == "Magnet")
        {
            progress = 1;
        }
        return false;
    }

    public override bool CheckConditions()
    {
        return progress == 1 && Reached(SceneController.Instance.runStats.magnetsUsed, 1);
    }
}
