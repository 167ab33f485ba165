using UnityEngine;

public class AmmoPickup : MonoBehaviour
{
    public delegate void AmmoPicked();
    public static event AmmoPicked OnAmmoPicked;

    private void OnTriggerEnter(Collider other) {
        if(other.CompareTag("Player"))
        {
            if(OnAmmoPicked != null)
            {
                OnAmmoPicked();
            }
            Destroy(gameObject);
        }
    }
}
