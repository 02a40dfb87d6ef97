public class BuyBestCar : Challenge
{
    public BuyBestCar(int award) : base(award, "Buy the best car.")
    {
        SpriteName = "icon_bestcar";
    }

    public override bool ShopBuy(string item)
    {
        if (item == "BestCar")
        {
            SetFinished();
        }
        return Status;
    }

    /// <summary>
    /// Finished already when the best car is owned.
    /// </summary>
    public override void UpdateData()
    {
        Reached(DataFile.instance.LoadIntValue("BestCar"), 1);
    }
}
