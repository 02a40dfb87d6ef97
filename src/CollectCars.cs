/// <summary>
/// Finishes once the saved CarsOwned count reaches the target; any purchase, whatever the item, and
/// UpdateData both check it, and ShopBuy returns that check.
/// </summary>
public class CollectCars : Challenge
{
    private int carCount;
    public CollectCars(int award, int carnumber) : base(award, "Own " + carnumber + " cars.")
    {
        SpriteName = "icon_cars";
        carCount = carnumber;
    }

    public override bool ShopBuy(string item)
    {
        return Reached(DataFile.instance.LoadIntValue("CarsOwned"), carCount);
    }

    public override void UpdateData()
    {
        Reached(DataFile.instance.LoadIntValue("CarsOwned"), carCount);
    }
}
