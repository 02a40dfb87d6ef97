/*
 * Pulls the coin toward its parent's origin each frame and hands it to the car controller within
 * one unit.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    void Update()
    {
        transform.localPosition -= new Vector3(transform.localPosition.x * 12f, 0, transform.localPosition.z * 12f) * Time.deltaTime;
        if (transform.localPosition.magnitude < 1.0f)
        {
            SceneController.Instance.carCtrl.AddCoin(gameObject);
        }
    }
}
