/// <summary>
/// Anything the player can collect by touching it.
/// </summary>
public interface IPickup
{
    void Collect(PlayerScript player);
}
