using UnityEngine;

/// <summary>
/// The player's car and this run's coins.
/// </summary>
public class CarController : MonoBehaviour
{
    public int Coins;

    public void AddCoin(GameObject coin)
    {
        Coins++;
        Destroy(coin);
    }

    /// <summary>
    /// Adds an award to this run's coins.
    /// </summary>
    public void AddCoinsCr(int amount)
    {
        Coins += amount;
    }
}
