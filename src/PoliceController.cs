using UnityEngine;
using System.Collections;

public class PoliceController : MonoBehaviour
{
    public GameObject policeCar;

    /// <summary>
    /// A frame later, puts the police car in lane 2, 60 ahead of the player.
    /// </summary>
    public IEnumerator SpawnPolice()
    {
        yield return null;
        Vector3 player = SceneController.Instance.playerCtrl.transform.position;
        policeCar.transform.position = new Vector3(player.x + 60f, player.y, 22.8f + 2 * 2.48f);
    }
}
