/*
 * Records the completed challenge it is given and logs its task note and coin award; it pays out
 * nothing itself.
 */
using UnityEngine;

public class ChallengeCompletedPanel : MonoBehaviour
{
    /// <summary>
    /// The challenge shown last.
    /// </summary>
    public IChallenge challenge;

    public void ShowChallengeWin(IChallenge completed)
    {
        challenge = completed;
        Debug.Log("Challenge completed: " + completed.GetTaskNote() + " Award: " + completed.AwardCoins + " coins");
    }
}
