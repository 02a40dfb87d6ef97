/// <summary>
/// The current run's counts that the challenges read.
/// </summary>
public class RunStats
{
    // Distances: in all, in the oncoming lanes 4 and 5, astride a lane line, in the slowest lane, on nitro.
    public float distance, onGoingDistance, betweenLanesDistance, slowestLaneDistance, nitroDistance;
    public int closeMisses, scratches, policeBlockades, crashedCars, crashedPolice, oilSpills;
    // Pick-ups: hearts, bonuses and 50-coin bonuses caught.
    public int hearts, bonuses, extraCoins;
    // 1 once the police caught the player in this run.
    public int caughtByPolice;
    public int magnetsUsed, secondChancesUsed, fastStartsUsed;
}
