/// <summary>
/// A challenge's award, text and completeness; Status and progress are kept in DataFile.
/// </summary>
public abstract class Challenge : IChallenge
{
    public int ID { get; set; }
    public int AwardCoins { get; private set; }
    public string Description { get; private set; }
    public string SpriteName { get; protected set; }
    public bool Status { get; private set; }

    /// <summary>
    /// Kept across runs: a game-long count, or 1 once a shop item is bought.
    /// </summary>
    protected int progress;
    private int runCounted;

    public Challenge(int award, string description)
    {
        AwardCoins = award;
        Description = description;
    }

    public virtual bool CheckConditions()
    {
        return false;
    }

    public virtual bool ShopBuy(string item)
    {
        return false;
    }

    public virtual void UpdateData()
    {
    }

    public virtual string GetTaskNote()
    {
        return Description;
    }

    public void SetFinished()
    {
        Status = true;
    }

    /// <summary>
    /// A new run: Count starts over for its counters.
    /// </summary>
    public void Restart()
    {
        runCounted = 0;
    }

    public void Reset()
    {
        Status = false;
        progress = 0;
        SaveCompletness();
    }

    public void LoadCompletness()
    {
        Status = DataFile.instance.LoadIntValue("ChallengeStatus" + ID) == 1;
        progress = DataFile.instance.LoadIntValue("ChallengeProgress" + ID);
    }

    public void SaveCompletness()
    {
        DataFile.instance.SaveIntValue("ChallengeStatus" + ID, Status ? 1 : 0);
        DataFile.instance.SaveIntValue("ChallengeProgress" + ID, progress);
    }

    /// <summary>
    /// Adds to progress what a run counter gained since the last call in this run, and returns progress.
    /// </summary>
    protected int Count(float runCount)
    {
        progress += (int)runCount - runCounted;
        runCounted = (int)runCount;
        return progress;
    }

    /// <summary>
    /// Finishes the challenge once count reaches target.
    /// </summary>
    protected bool Reached(float count, float target)
    {
        if (count >= target)
        {
            SetFinished();
            return true;
        }
        return false;
    }
}
