/*
 * Asset, made from the Global/PhysicsMaterials menu, that holds an array of physic materials.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Global/PhysicsMaterials")]
public class GlobalPhysicsMaterials : ScriptableObject

{
    public PhysicMaterial[] phMatreials;
}
