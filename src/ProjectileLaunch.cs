/*
 * Spawns a copy of the projectile prefab at this object's position and rotation on the frame F
 * goes down.
 */
using UnityEngine;

public class ProjectileLaunch : MonoBehaviour
{
    public GameObject projectilePrefab;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            Instantiate(projectilePrefab, transform.position, transform.rotation);
        }
    }
}
