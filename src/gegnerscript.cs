/*
 * Controls an enemy. It keeps itself upright and starts chasing once the player comes within
 * chaseDistance, then walks toward the player's x position. On contact with the player it sets the
 * player's knockback timer and direction and deals DamageP. On contact with an attack object it
 * loses the player's current damage value and is destroyed at zero health.
 */
using UnityEngine;

public class gegnerscript : MonoBehaviour
{
    int movespeed = 4;
    public float chaseDistance = 200f;
    public int DamageP;
    public mcscript player;
    public Transform playerTransform;
    public bool isChasing = false;

    public int MmaxHealth;
    public int Mhealth;

    void Start()
    {
        Mhealth = MmaxHealth;
    }


    void Update()
    {
        if(transform.eulerAngles.z != 0)
        {
            Vector3 currentRotation = transform.eulerAngles;
            currentRotation.z = 0; // Nur die Z-Rotation des GameObjekts resetten
            transform.eulerAngles = currentRotation;
        }
        if (playerTransform == null)
        {
            return;
        }
        // This script never sets isChasing back to false, so once triggered the enemy keeps
        // following regardless of distance.
        if (isChasing)
        {
            // Equal x values take neither branch, so the enemy stands still.
            if (transform.position.x > playerTransform.position.x)
            {
                transform.position += Vector3.left * movespeed * Time.deltaTime;

            }
            if (transform.position.x < playerTransform.position.x)
            {
                transform.position += Vector3.right * movespeed * Time.deltaTime;

            }
        }
        else if (Vector2.Distance(transform.position, playerTransform.position) < chaseDistance)
        {
            isChasing = true;
        }
        
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            player.KBCounter = player.KBTotalTime;
            // A player on or left of the enemy gets KBright true. mcscript turns that into a push
            // toward -x, away from the enemy.
            if (collision.transform.position.x <= transform.position.x)
            {
                player.KBright = true;
            }
            if (collision.transform.position.x > transform.position.x)
            {
                player.KBright = false;
            }

            player.TakeDamage(DamageP);

        }
        if (collision.gameObject.CompareTag("attack"))
        {
            // Damage follows the player's current DamageMwieterleiten, so with default values a
            // Kraft boost makes each hit count 3 instead of 1.
            Mhealth -= player.DamageMwieterleiten;
            if(Mhealth <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
