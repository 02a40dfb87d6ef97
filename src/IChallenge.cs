/// <summary>
/// The calls a challenge answers: run checks, shop purchases, saved-data refresh, and loading or
/// saving its completeness.
/// </summary>
public interface IChallenge
{
    int ID { get; set; }
    int AwardCoins { get; }
    bool Status { get; }
    bool CheckConditions();
    bool ShopBuy(string item);
    void UpdateData();
    void Restart();
    void Reset();
    void LoadCompletness();
    void SaveCompletness();
    string GetTaskNote();
}
