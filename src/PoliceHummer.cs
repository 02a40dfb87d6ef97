using UnityEngine;

public class PoliceHummer : MonoBehaviour
{
    /// <summary>
    /// Times the player got past the hummer this run.
    /// </summary>
    public int PlayerPassed;
}
