public interface IKillable
{
    void Die();
}
