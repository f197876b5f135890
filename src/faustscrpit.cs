/*
 * Handles the punch projectile. On spawn it reads the player's facing, turns to match and plays
 * the player's punch sound. It then moves horizontally every physics step until its lifetime
 * counter runs out and it destroys itself.
 */
using UnityEngine;

public class faustscrpit : MonoBehaviour
{
    [SerializeField]
    public Rigidbody2D projectileRB;
    public float speed;
    public float projectileLife;
    public float projectileCount;
    public mcscript player;
    public bool facingRight;
    void Start()
    {
        // The countdown starts at the full lifetime in seconds.
        projectileCount= projectileLife;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<mcscript>();
        facingRight = player.facingRight;
        if (!facingRight)
        {
            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
        player.punch.Play();
    }


    void Update()
    {
        projectileCount-=Time.deltaTime;
        if(projectileCount <= 0)
        {
            Destroy(gameObject);
        }
    }
    private void FixedUpdate()
    {
        if (!facingRight)
        {
            // With facingRight false the projectile travels toward +x. Vertical velocity is kept,
            // so gravity still acts on it.
            projectileRB.linearVelocity = new Vector2(speed, projectileRB.linearVelocity.y);
        }
        else
            projectileRB.linearVelocity = new Vector2(-speed, projectileRB.linearVelocity.y);
    }
}
