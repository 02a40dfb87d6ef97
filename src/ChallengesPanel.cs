using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the three challenge slots, each with its new mark.
/// </summary>
public class ChallengesPanel : MonoBehaviour
{
    public bool[] isNew = new bool[3];
    private List<IChallenge> challenges = new List<IChallenge>();

    /// <summary>
    /// Keeps the manager's live list and shows it.
    /// </summary>
    public void SetChallenges(List<IChallenge> list)
    {
        challenges = list;
        Show();
    }

    public void ShowNew(int slot)
    {
        isNew[slot] = true;
    }

    public void AllNew()
    {
        isNew = new bool[] { true, true, true };
    }

    public void HideAllNew()
    {
        isNew = new bool[3];
    }

    public void DisableNew()
    {
        HideAllNew();
    }

    public void Show()
    {
        for (int i = 0; i < challenges.Count; i++)
        {
            Debug.Log("Challenge " + (i + 1) + ": " + challenges[i].GetTaskNote() + (isNew[i] ? " [NEW]" : ""));
        }
    }
}
