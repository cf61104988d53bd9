/// <summary>
/// Anything that an enemy shot can hurt.
/// </summary>
public interface IDamageable
{
    void TakeDamage(int damageAmount);
}
