public interface IDamageable
{
    void TakeDamage(float damageAmount);
}
