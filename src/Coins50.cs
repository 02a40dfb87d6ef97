/*
 * A bonus coin that SpawnCoin places 80 units ahead of the player in the middle lane. It then
 * moves along x at a speed fixed at spawn time while weaving sideways on a sine wave. The disabled
 * flag stops a second spawn while the coin is live. Reset runs once the coin falls 20 units behind
 * the player; it hides the coin, parks it at the origin and sets the flag again.
 */
using UnityEngine;
using System.Collections;

public class Coins50 : MonoBehaviour {

    public int amplitude;
    public int frequency;

    private TrailRenderer trails;
    private bool disabled = true;
    
    private float speed;
    private float zPos;
    public float speedPercentage = 0.90f;

    void Awake()
    {
        trails = this.gameObject.GetComponent<TrailRenderer>();
    }

    public void Reset()
    {
        trails.enabled = false;
        transform.GetChild(0).animation.enabled = false;
        collider.enabled = false;
        gameObject.transform.position = Vector3.zero;

        StopCoroutine("ControlCoin");
        disabled = true;
    }

    public void SpawnCoin()
    {
        if (!disabled)
        {
            return;
        }
        disabled = false;

        // By default the speed is 90% of the current speed, taken once and not updated while the
        // coin moves.
        speed = SceneController.Instance.CurrentSpeed * (speedPercentage);
        collider.enabled = true;
        transform.GetChild(0).animation.enabled = true; 
        // This sets the lane halfway between firstLane and lastLane.
        zPos = 0.5f * (PlayerController.lastLane - PlayerController.firstLane) + PlayerController.firstLane;
        gameObject.transform.position =  new Vector3(SceneController.Instance.playerCtrl.transform.position.x + 80, SceneController.Instance.playerCtrl.transform.position.y, zPos);
        
        StartCoroutine("ControlCoin");
        StartCoroutine(EnableTrails());
    }

    
    private IEnumerator EnableTrails()
    {
        yield return null;
        // The trail turns on one frame plus half a second after the spawn.
        yield return new WaitForSeconds(0.5f);
        trails.enabled = true;
    }

    private IEnumerator ControlCoin()
    {
        yield return null;

        while (!disabled)
        {

            Vector3 oldPos = gameObject.transform.position;
            // The coin swings amplitude units to either side of zPos, at a rate set by frequency.
            gameObject.transform.position = new Vector3(oldPos.x + (speed) * Time.deltaTime, oldPos.y,
                                                    zPos + Mathf.Sin(Time.time * this.frequency) * this.amplitude);
            
            if (gameObject.transform.position.x < SceneController.Instance.playerCtrl.transform.position.x - 20f)
            {
                Reset();
                yield break;
            }
            yield return null;


        }
        Reset();
    }
}
