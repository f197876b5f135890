/*
 * Moves the camera each frame toward the target, raised by Verschiebungoben, easing only part of
 * the way each time.
 */
using UnityEngine;

public class Camarascript : MonoBehaviour
{
    public Transform target;
    public float FollowSpeed = 2f;
    public float Verschiebungoben = 2f;
    void Start()
    {
       
    }


    void Update()
    {
        if (target == null)
        {
            return;
        }
        Vector3 newPos = new Vector3(target.position.x, target.position.y + Verschiebungoben, -10f);
        // At 60 fps, FollowSpeed 2 gives t of about 0.033, so the camera closes roughly 3% of the
        // gap per frame.
        transform.position = Vector3.Slerp(transform.position, newPos, FollowSpeed * Time.deltaTime);
    }
    
    
    
}
