using UnityEngine;

/// <summary>
/// Drives the player along x at the scene's speed and counts the run's distance.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// The z of lanes 0 and 5, as CivilCarsController places them.
    /// </summary>
    public static float firstLane = 22.8f;
    public static float lastLane = 22.8f + 5 * 2.48f;

    void Update()
    {
        if (!SceneController.Instance.isDead)
        {
            float step = SceneController.Instance.CurrentSpeed * Time.deltaTime;
            transform.position += new Vector3(step, 0f, 0f);
            SceneController.Instance.runStats.distance += step;
        }
    }
}
