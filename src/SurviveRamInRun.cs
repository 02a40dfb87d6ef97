/*
 * A challenge that is met once the police hummer's PlayerPassed count reaches the number given to
 * the constructor. When that happens, CheckConditions calls SetFinished and returns true.
 */
using UnityEngine;

public class SurviveRamInRun : Challenge
{
    private int ramCount;
    public SurviveRamInRun(int award, int ramnumber) : base(award, "Avoid police hummer " + ramnumber + " times in a single run.")
    {
        SpriteName = "icon_police";
        ramCount = ramnumber;
    }

    public override bool CheckConditions()
    {
        if (SceneController.Instance.hummer.PlayerPassed >= ramCount)
        {
            SetFinished();
            return true;
        }
        return false;

    }

    public override string GetTaskNote()
    {
        return "Avoid police hummer " + ramCount + " times in a single run.";
    }

}
