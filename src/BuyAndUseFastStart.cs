/// <summary>
/// Bought in the shop (progress 1), then used in a run.
/// </summary>
public class BuyAndUseFastStart : Challenge
{
    public BuyAndUseFastStart(int award) : base(award, "Buy a fast start and use it in a run.")
    {
        SpriteName = "icon_faststart";
    }

    public override bool ShopBuy(string item)
    {
        if (item == "FastStart")
        {
            progress = 1;
        }
        return false;
    }

    public override bool CheckConditions()
    {
        return progress == 1 && Reached(SceneController.Instance.runStats.fastStartsUsed, 1);
    }
}
