/*
 * Builds the full ordered challenge list and records in challengeLevel where each level ends, so
 * ChallengesManager can draw challenges level by level through index ranges. The order of entries
 * fixes the IDs, because the manager gives each entry the ID index + 1. Inserting, removing or
 * reordering an entry therefore shifts every later ID, and saved slot IDs would then point at
 * different challenges.
 */
using System.Collections.Generic;

public class STRChallenges
{

    /// <summary>
    /// Represents the end of each challenge level.
    /// The start of each challenge level is the end of the previous one.
    /// </summary>
    public static int[] challengeLevel = new int[16];

    /// <summary>
    /// challengeLevel is filled only here, so this method must run before any level range is read.
    /// The manager calls it from its constructor. Each call builds new challenge objects and
    /// overwrites the boundaries.
    /// </summary>
    public static List<IChallenge> GetChallanges()
    {
        List<IChallenge> result = new List<IChallenge>();

        #region Level 0

        // challengeLevel[k] is where region k starts and region k - 1 ends. The manager's level L
        // reads challengeLevel[L - 1] to challengeLevel[L] - 1, so the "Level 0" region here is
        // the manager's level 1.
        challengeLevel[0] = 0;

        result.Add(new CollectCoinsInRun(100, 200));
        result.Add(new DistanceOnGoingInGame(50, 700));
        result.Add(new DistanceInGame(100, 20000));
        result.Add(new DistanceBetweenLanesInRun(50, 300));
        result.Add(new DistanceSlowestLaneInRun(50, 100));
        result.Add(new CloseMissInRun (50, 5));
        result.Add(new DistanceOnGoingInRun(50, 100));
        result.Add(new DistanceBetweenLanesInGame(50, 700));
        result.Add(new FinishBetweenInRun(50, 500, 600));
        result.Add(new CrashCarInGame(100, 5));
        result.Add(new DistanceInRun(50, 3000));        
        result.Add(new BuyAndUseMagnet(50));
        result.Add(new BuyAnyUpgrade(150));
        result.Add(new DistanceSlowestLaneInGame(50, 700));
        result.Add(new ScratchInRun(100, 4));
        result.Add(new CollectHeartsInGame(50, 5));
        result.Add(new CollectBonusInGame(100, 3));
        result.Add(new CollectExtraCoinInGame(50, 2));
        result.Add(new PassPoliceBlockadeInGame(50, 10));
        result.Add(new PassPoliceBlockadeInRun(100, 4));
        result.Add(new SurviveRamInGame(50, 2));
        
        result.Add(new CrashPoliceCarInGame(50, 3));
        result.Add(new DriveOnOilSpillInGame(50, 3));

        // The 23 entries above put this boundary at 23, so these challenges hold IDs 1 to 23.
        challengeLevel[1] = result.Count;
        #endregion

        #region Level 1
        result.Add(new DistanceInGame(100, 30000));
        result.Add(new CollectCoinsInRun(100, 400));
        result.Add(new DistanceOnGoingInGame(100, 1500));
        result.Add(new DistanceNitroInRun(200, 50));
        result.Add(new CloseMissInRun(100, 8));
        result.Add(new DistanceInRun(100, 5000));
        result.Add(new DistanceOnGoingInRun(100, 200));
        result.Add(new ScratchInRun(100, 6));
        result.Add(new FinishBetweenInRun(150, 1200, 1300));
        result.Add(new CrashCarInGame(200, 7));
        result.Add(new DistanceSlowestLaneInGame(100, 1500));
        result.Add(new BuyAndUseSecondChance(150));
        result.Add(new CollectCars(150, 3));
        result.Add(new DistanceNitroInGame(200, 500));

        result.Add(new CaughtByPolice(200, 1));

        result.Add(new DistanceBetweenLanesInGame(100, 1500));
        result.Add(new CollectHeartsInGame(100, 10));
        result.Add(new CollectBonusInGame(150, 5));
        result.Add(new CollectExtraCoinInGame(100, 3));
        result.Add(new PassPoliceBlockadeInGame(100, 15));
        result.Add(new PassPoliceBlockadeInRun(100, 6));
        result.Add(new SurviveRamInGame(100, 5));
        result.Add(new CrashPoliceCarInGame(100, 5));
        result.Add(new DriveOnOilSpillInGame(100, 5));

        // This region adds 24 entries, so the boundary becomes 47 and the IDs run from 24 to 47.
        challengeLevel[2] = result.Count;
        #endregion

        #region Level 2

        result.Add(new CollectCoinsInRun(200, 700));
        result.Add(new DistanceInRun(200, 7000));
        result.Add(new DistanceNitroInRun(200, 100));
        result.Add(new CloseMissInRun(200, 10));
        result.Add(new DistanceOnGoingInRun(200, 200));
        result.Add(new FinishBetweenInRun(150, 1700, 1800));
        result.Add(new DistanceSlowestLaneInGame(200, 3000));
        result.Add(new CrashCarInGame(200, 10));
        result.Add(new DistanceBetweenLanesInGame(200, 3000));
        result.Add(new ScratchInRun(200, 10));
        result.Add(new DistanceOnGoingInGame(200, 3000));
        result.Add(new BuyAndUseFastStart(100));
        result.Add(new DistanceInGame(200, 40000));
        result.Add(new BuyAnyUpgrade(150));
        result.Add(new CollectCars(300, 4));
        result.Add(new CaughtByPolice(200, 3));
        result.Add(new DistanceNitroInGame(200, 200));

        result.Add(new CollectHeartsInGame(200, 15));
        result.Add(new CollectBonusInGame(200, 8));
        result.Add(new CollectExtraCoinInGame(200, 5));
        result.Add(new PassPoliceBlockadeInGame(200, 25));
        result.Add(new PassPoliceBlockadeInRun(200, 8));
        result.Add(new SurviveRamInGame(200, 8));
        result.Add(new CrashPoliceCarInGame(200, 10));
        result.Add(new DriveOnOilSpillInGame(200, 8));

        // This region adds 25 entries, so the boundary becomes 72 and the IDs run from 48 to 72.
        challengeLevel[3] = result.Count;
        #endregion

        #region Level 3
        result.Add(new CollectCoinsInRun(250, 1000));
        result.Add(new DistanceInGame(300, 50000));
        result.Add(new DistanceBetweenLanesInGame(300, 5000));
        result.Add(new DistanceNitroInGame(300, 5000));
        result.Add(new CloseMissInRun(300, 15));
        result.Add(new DistanceOnGoingInGame(300, 5000));
        result.Add(new FinishBetweenInRun(300, 2500, 2600));
        result.Add(new CrashCarInGame(500, 20));
        result.Add(new ScratchInRun(400, 15));
        result.Add(new DistanceInRun(200, 6000));
        result.Add(new BuyMagnetLevel3(300));
        result.Add(new CaughtByPolice(500, 4));
        result.Add(new DistanceSlowestLaneInGame(300, 5000));
        result.Add(new BuyBestCar(3000));
        result.Add(new DistanceNitroInRun(300, 300));
        result.Add(new CollectCars(5000, 8));
        result.Add(new CollectHeartsInGame(300, 20));
        result.Add(new CollectBonusInGame(250, 10));
        result.Add(new CollectExtraCoinInGame(300, 7));
        result.Add(new PassPoliceBlockadeInGame(300, 35));
        result.Add(new PassPoliceBlockadeInRun(300, 10));
        result.Add(new SurviveRamInGame(250, 10));
        result.Add(new CrashPoliceCarInGame(250, 15));
        result.Add(new DriveOnOilSpillInGame(300, 10));
        
        // This region adds 24 entries, so the boundary becomes 96 and the IDs run from 73 to 96.
        challengeLevel[4] = result.Count;
        #endregion

        #region Level Repetitive

        // Each pass adds ten challenges whose values grow with i. CollectCoinsInRun gets (300,
        // 400) at i = 0 and (750, 1300) at i = 9. DistanceInGame gets (350, 50000) at i = 0 and
        // (800, 140000) at i = 9.
        int r = 50;
        for (int i = 0; i < 10; i++)
        {
            result.Add(new CollectCoinsInRun(250 + r * (i + 1), 400 + i * 100));
            result.Add(new DistanceInGame(300 + r * (i + 1), 50000 + i * 10000));
            result.Add(new CloseMissInRun(300 + r * (i + 1), 15 + i * 5));
            result.Add(new ScratchInRun(400 + r * (i + 1), 15 + i * 5));
            result.Add(new DistanceOnGoingInGame(300 + r * (i + 1), 5000 + i * 1000));
            result.Add(new DistanceInRun(200 + r * (i + 1), 6000 + i * 1000));
            result.Add(new DistanceSlowestLaneInGame(300 + r * (i + 1), 5000 + i * 1000));            
            result.Add(new CollectHeartsInGame(300 + r * (i + 1), 20 + i * 5));
            result.Add(new CollectBonusInGame(250 + r * (i + 1), 10 + i * 5));
            result.Add(new CollectExtraCoinInGame(300 + r * (i + 1), 7 + i * 2));

            // Each pass closes its own level of ten, so challengeLevel[5] through
            // challengeLevel[14] become 106, 116 and so on up to 196.
            challengeLevel[5 + i] = result.Count;
        }

        #endregion

        // This single challenge forms the last level.
        result.Add(new CollectCoinsInRun(25000, 10000));

        // The boundary becomes 197, which fills the final element of the 16-entry array. The
        // manager's highest level is therefore 15, and its level search stops past
        // challengeLevel.Length - 1.
        challengeLevel[15] = result.Count;

        return result;
    }

}
