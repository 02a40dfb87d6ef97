/// <summary>
/// Finishes once the saved MagnetLevel is 3 or more, checked when MagnetUpgrade is bought and when
/// UpdateData runs; buying any other item returns false without reading the level.
/// </summary>
public class BuyMagnetLevel3 : Challenge
{
    private const int level = 3;
    public BuyMagnetLevel3(int award) : base(award, "Upgrade the magnet to level " + level + ".")
    {
        SpriteName = "icon_magnet";
    }

    public override bool ShopBuy(string item)
    {
        return item == "MagnetUpgrade" && Reached(DataFile.instance.LoadIntValue("MagnetLevel"), level);
    }

    /// <summary>
    /// Finished already when the magnet has the level.
    /// </summary>
    public override void UpdateData()
    {
        Reached(DataFile.instance.LoadIntValue("MagnetLevel"), level);
    }
}
