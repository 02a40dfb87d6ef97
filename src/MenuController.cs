/*
 * Holds the menu's challenge panels; Awake makes this the static Instance through which others
 * reach them.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
    public static MenuController Instance;

    public ChallengesPanel challenges;
    public ChallengeCompletedPanel challengeCompleted;

    void Awake()
    {
        Instance = this;
    }
}
