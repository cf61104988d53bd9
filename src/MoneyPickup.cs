/*
 * A pickup that adds value points to the collecting player's score.
 */
using UnityEngine;


public class MoneyPickup : Pickup
{
    [SerializeField] private int value = 5;

    protected override void OnPickup(PlayerScript player)
    {
        player.AddScore(value);
    }
}
