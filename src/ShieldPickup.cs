/*
 * A pickup that turns on the collecting player's shield through its PlayerHealth.
 */
using UnityEngine;

public class ShieldPickup : Pickup
{
  protected override void OnPickup(PlayerScript player)
  {
    player.GetComponent<PlayerHealth>().ActivateShield();
  }
}
