/*
 * Base for collectibles: Collect applies the subclass effect through OnPickup, then destroys the
 * pickup.
 */
using UnityEngine;

public abstract class Pickup : MonoBehaviour, IPickup
{
  public void Collect(PlayerScript player)
  {
    OnPickup(player);
    Destroy(gameObject);
  }

  protected abstract void OnPickup(PlayerScript player);
}
