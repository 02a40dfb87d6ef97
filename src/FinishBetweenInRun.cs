/// <summary>
/// Met only at the end of a run: the player is dead with the run's distance between min and max.
/// </summary>
public class FinishBetweenInRun : Challenge
{
    private int minDistance;
    private int maxDistance;
    public FinishBetweenInRun(int award, int min, int max) : base(award, "Finish a run between " + min + " m and " + max + " m.")
    {
        SpriteName = "icon_finish";
        minDistance = min;
        maxDistance = max;
    }

    public override bool CheckConditions()
    {
        float distance = SceneController.Instance.runStats.distance;
        if (SceneController.Instance.isDead && distance >= minDistance && distance <= maxDistance)
        {
            SetFinished();
            return true;
        }
        return false;
    }
}
