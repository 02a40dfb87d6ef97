/*
 * Keeps up to three active challenges drawn from the list that STRChallenges builds, and stores
 * their IDs under the keys "Challenge1" to "Challenge3". Initialize can wipe saved progress and
 * then loads the slots. A saved 0 triggers a fresh draw, and -1 marks an empty slot. Run-end and
 * shop checks award met challenges through ShowChallengeWin. RefreshChallenges then saves
 * progress, drops the finished challenges and draws replacements from the lowest level that still
 * has unfinished, inactive ones.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ChallengesManager
{

    private static readonly ChallengesManager instance = new ChallengesManager();
    public static ChallengesManager Instance
    {
        get
        {
            return instance;
        }
    }
    private ChallengesManager()
    {
        //Create all challenges.
        allChallenges = STRChallenges.GetChallanges();
        //Assign IDs and load completness.
        for (int i = 0; i < allChallenges.Count; i++)
        {
            // IDs start at 1 because LoadChallenges treats a saved 0 as "nothing stored" and -1 as
            // "empty slot", and maps any other ID back through allChallenges[id - 1].
            allChallenges[i].ID = i + 1;
            allChallenges[i].LoadCompletness();
        }
    }

    private List<IChallenge> allChallenges;
    public List<IChallenge> activeChallanges = new List<IChallenge>();
    public List<int> OldChallenges = new List<int>();
    public List<int> NewChallenges = new List<int>();
    private int newChallengesCount = 0;
    

    #region Private Methods

    private void ResetChallangesData()
    {

        foreach (var e in allChallenges)
        {
            e.Reset();
        }

        // Writing 0 to all three slots makes the next LoadChallenges draw a completely new set.
        for (int i = 0; i < 3; i++)
        {
            DataFile.instance.SaveIntValue("Challenge" + (i + 1).ToString(), 0);
        }
    }

    private void ShowChallengeWin(IChallenge challenge)
    {
        MenuController.Instance.challengeCompleted.ShowChallengeWin(challenge);
        // A dead player's award goes straight into the saved coin total, while a living player's
        // award goes through the car controller during the run.
        if (SceneController.Instance.isDead)
        {
            DataFile.instance.TotalCoins += challenge.AwardCoins;
            Debug.Log("Awarded " + challenge.AwardCoins + " coins - dead");
        }
        else
        {
            SceneController.Instance.carCtrl.AddCoinsCr(challenge.AwardCoins);
            Debug.Log("Awarded " + challenge.AwardCoins + " coins - alive");
        }
    }

    private void SaveLongTermChallanges()
    {
        for (int i = 0; i < activeChallanges.Count; i++)
        {
            activeChallanges[i].SaveCompletness();
        }
    }

    private void RefreshChallenges()
    {

        newChallengesCount = 0;
        SaveLongTermChallanges();
        GetRandomChallenges();
    }

    private List<IChallenge> GetLevelFreeChallenges(int level)
    {
        List<IChallenge> l = new List<IChallenge>();
        // The range challengeLevel[level - 1] to challengeLevel[level] - 1 is one level. For
        // example, level 1 covers indexes 0 to 22, because challengeLevel[1] is 23. The level must
        // be 1 to challengeLevel.Length - 1.
        for (int i = STRChallenges.challengeLevel[level - 1]; i < STRChallenges.challengeLevel[level]; i++)
        {
            // UpdateData runs before Status is read, so the free check sees current data.
            allChallenges[i].UpdateData();
            if (!allChallenges[i].Status && !activeChallanges.Contains(allChallenges[i]))
            {
                l.Add(allChallenges[i]);
            }
        }
        return l;
    }

    private void GetRandomChallenges()
    {

        OldChallenges.Clear();
        NewChallenges.Clear();

        // j counts positions in the list as it stood before removal, while i is pulled back after
        // each RemoveAt. OldChallenges therefore holds the original slot numbers, so statuses
        // [done, open, done] give 0 and 2.
        int j = 0;
        for (int i = 0; i < activeChallanges.Count; i++)
        {
            if (activeChallanges[i].Status)
            {
                OldChallenges.Add(j);
                activeChallanges.RemoveAt(i);
                i--;
            }
            j++;
        }

        // n is the number of empty slots to fill. For example, one finished challenge out of three
        // leaves n = 1.
        int n = 3 - activeChallanges.Count;
        // ShowNew reads this count to mark the newly filled slots.
        newChallengesCount = n;
        if (n > 0)
        {
            int level = 1;
            List<IChallenge> levelList = GetLevelFreeChallenges(level);
            // Moves up to the first level that has a free challenge. It stops after the last
            // level, so levelList may still be empty, and the next loop then adds nothing.
            while (levelList.Count == 0)
            {
                level++;
                if (level > STRChallenges.challengeLevel.Length - 1)
                {
                    break;
                }
                levelList = GetLevelFreeChallenges(level);
            }
            // Takes challenges at random from the current level and moves to the next level when
            // this one runs out. NewChallenges records the index within the level list, not the
            // challenge ID. After the last level the draw stops.
            while (n > 0 && level < STRChallenges.challengeLevel.Length)
            {
                if (levelList.Count <= 0)
                {
                    break;
                }
                int index = Random.Range(0, levelList.Count);
                activeChallanges.Add(levelList[index]);
                NewChallenges.Add(index);

                n--;

                levelList.RemoveAt(index);

                if (levelList.Count == 0 && level < STRChallenges.challengeLevel.Length - 1)
                {
                    level++;
                    levelList = GetLevelFreeChallenges(level);
                }
            }
        }
        // The IDs are saved without pushing the list to the menu, which LoadChallenges does
        // through SaveChallenges(true).
        SaveChallenges(false);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    public void Initialize()
    {
        if (SceneController.Instance.resetChallengesData)
        {
            ResetChallangesData();
        }
        LoadChallenges();
    }

    public void ShowNew()
    {
        // New challenges are appended to the end of activeChallanges, so they sit in the last
        // slots. A count of 2 marks slots 2 and 1.
        MenuController.Instance.challenges.HideAllNew();
        for (int i = 1; i <= newChallengesCount; i++)
        {
            MenuController.Instance.challenges.ShowNew(3 - i);
        }
    }

    public void RestartChallenges()
    {
        for (int i = 0; i < activeChallanges.Count; i++)
        {
            activeChallanges[i].Restart();
        }
    }
    public void CheckChallengesFinish()
    {
        for (int i = 0; i < activeChallanges.Count; i++)
        {
            if (!activeChallanges[i].Status)
            {
                // A challenge met at the end of the run is shown and awarded; RefreshChallenges
                // then replaces the finished ones.
                if (activeChallanges[i].CheckConditions())
                {
                    ShowChallengeWin(activeChallanges[i]);
                }
            }
        }
        // RefreshChallenges runs even when nothing was completed, so progress is saved after every
        // check.
        RefreshChallenges();
    }

    public void CheckChallengesShop(string item)
    {
        for (int i = 0; i < activeChallanges.Count; i++)
        {
            if (!activeChallanges[i].Status)
            {
                if (activeChallanges[i].ShopBuy(item))
                {
                    ShowChallengeWin(activeChallanges[i]);
                }
            }
        }

        // After a purchase, the refresh runs only while the player is not dead.
        if (!SceneController.Instance.isDead)
        {
            RefreshChallenges();
        }
    }
    /// <summary>
    /// Performs the same checks as CheckChallengesFinish but without a refresh, so finished
    /// challenges stay in their slots until the next refresh.
    /// </summary>
    public void UpdateChallanges()
    {
        for (int i = 0; i < activeChallanges.Count; i++)
        {

            if (!activeChallanges[i].Status)
            {
                if (activeChallanges[i].CheckConditions())
                {
                    ShowChallengeWin(activeChallanges[i]);
                }
            }
        }
    }

    public void LoadChallenges()
    {
        for (int i = 0; i < 3; i++)
        {
            int id = DataFile.instance.LoadIntValue("Challenge" + (i + 1).ToString());
            Debug.Log("Loaded id: " + id);
            // A 0 means no saved set. The method draws a full set, marks all of it new and stops
            // reading the remaining slots, and GetRandomChallenges fills any slots that are still
            // empty.
            if (id == 0)
            {
                GetRandomChallenges();
                MenuController.Instance.challenges.AllNew();
                break;
            }
            // An empty slot is skipped, so later slots can still load.
            if (id == -1)
            {
                continue;
            }
            activeChallanges.Add(allChallenges[id - 1]);
            Debug.Log("Status: " + allChallenges[id - 1].Status);
            // This is reached only when the third slot held a real ID, because both the 0 and -1
            // cases leave the loop iteration earlier.
            if (i == 2)
            {
                MenuController.Instance.challenges.DisableNew();
            }
        }
        SaveChallenges(true);
    }

    public void SaveChallenges(bool refresh)
    {
        for (int i = 0; i < 3; i++)
        {
            // Slots past the end of the list are written as -1, so a shorter list never leaves
            // stale IDs behind.
            if (i < activeChallanges.Count)
            {
                DataFile.instance.SaveIntValue("Challenge" + (i + 1).ToString(), activeChallanges[i].ID);
            }
            else
            {
                DataFile.instance.SaveIntValue("Challenge" + (i + 1).ToString(), -1);
            }
        }
        if (refresh)
        {
            MenuController.Instance.challenges.SetChallenges(activeChallanges);
        }
    }

    #endregion

}
