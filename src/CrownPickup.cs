/*
 * A pickup that adds crownValue points to the collecting player's score.
 */
using UnityEngine;


public class CrownPickup : Pickup
{
    [SerializeField] private int crownValue = 20;

    protected override void OnPickup(PlayerScript player)
    {
        player.AddScore(crownValue);
    }
}
