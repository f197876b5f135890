/*
 * Controls the player. While no knockback is active it reads horizontal input and jumping;
 * otherwise it applies a fixed diagonal knockback velocity until KBCounter runs down. Timed speed
 * and damage boosts from pickups switch speed and DamageMwieterleiten between normal and boosted
 * values each frame. TakeDamage and health pickups change health and mirror it to the health bar.
 * At zero health it shows the game-over object, flags the death script and destroys the player.
 */
using UnityEngine;

public class mcscript : MonoBehaviour
{

    public Rigidbody2D mcrb;
    private float move;
    public bool facingRight;
    public int maxHealth = 100;
    public int health;
    public healthbarscript healthbar;
    public float KBForce;
    public float KBCounter;
    public float KBTotalTime;
    public bool KBright;


    public bool isJumping;

    public AudioSource takigdamage;
    public AudioSource punch;

    public GameObject GameOver;
    public float speed;
    public float normalspeed;
    public float boostedspeed;
    public float speedtime;
    public float totalspeedtime;
    public int DamageMwieterleiten = 1;
    public int DamageMnormal=1;
    public int DamageMboosted=3;
    public float Krafttime;
    public float totalKrafttime;
    public ProjectileLaunch Projectil;
    public todesscript tod;



    void Start()
    {
        
        health = maxHealth;
        healthbar.SetaxHealth(maxHealth);
    }

    public void TakeDamage(int Damage)
    {
        // Health has no lower clamp and can go negative, which still passes the <= 0 check.
        health -= Damage;
        takigdamage.Play();
        healthbar.SetHealth(health);
        if (health <= 0)
        {
            // GameOver and tod must be assigned, since both are used before the player object is
            // destroyed.
            GameOver.SetActive(true);
            tod.isdead = true;
            Destroy(gameObject);
        }
    }


    void Update()
    {

        if (transform.eulerAngles.z != 0)
        {
            Vector3 currentRotation = transform.eulerAngles;
            currentRotation.z = 0; // Nur die Z-Rotation des GameObjekts resetten
            transform.eulerAngles = currentRotation;
        }

        // Enemies set KBCounter on contact. While it is positive, player input is ignored.
        if (KBCounter <= 0)
        {
            if (Input.GetKeyDown(KeyCode.Space) && !isJumping)
            {
                mcrb.AddForce(Vector2.up * 5f, ForceMode2D.Impulse);
            }

            float move = Input.GetAxisRaw("Horizontal");
            // With keyboard input GetAxisRaw gives -1, 0 or 1, so horizontal velocity is exactly
            // -speed, 0 or speed.
            mcrb.linearVelocity = new Vector2(move * speed, mcrb.linearVelocity.y);

            // Moving right while facingRight is true triggers a flip, so facingRight true means
            // the sprite faces left. faustscrpit reads this flag to choose the projectile
            // direction.
            if (move > 0 && facingRight)
            {
                flip();
            }
            else if (move < 0 && !facingRight)
            {
                flip();

            }
        }
        else
        {
            if (KBright == true)
            {
                // KBright true pushes up and to the left, at KBForce on each axis.
                mcrb.linearVelocity = new Vector2(-KBForce, KBForce);
            }
            if(KBright == false)
            {
                mcrb.linearVelocity = new Vector2(KBForce, KBForce);
            }
            KBCounter -= Time.deltaTime;
        }

        // speed is rewritten every frame, so any value set elsewhere is overwritten. The boost
        // lasts totalspeedtime seconds after a speed pickup.
        if(speedtime > 0)
        {
            speed = boostedspeed;
            speedtime -= Time.deltaTime;
        }
        else
        {
            speed = normalspeed;
        }

        if (Krafttime > 0)
        {
            DamageMwieterleiten = DamageMboosted;

            Krafttime -= Time.deltaTime;
        }
        else
        {
            DamageMwieterleiten = DamageMnormal;
        }
    }
    private void flip()
    {
        facingRight = !facingRight;
        transform.Rotate(0, 180f, 0);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("health"))
        {
            health+=10;
            if(health > maxHealth)
            {
                // Subtracting the overshoot clamps health to maxHealth: 95 + 10 = 105, then 105 -
                // 5 = 100.
                health -= health - maxHealth;
            }
            healthbar.SetHealth(health);
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.CompareTag("speed"))
        {
            speedtime = totalspeedtime;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.CompareTag("Kraft"))
        {
            Krafttime = totalKrafttime;
            Destroy(collision.gameObject);
        }
        // isJumping clears on floor contact and is set again on leaving the floor, which gates the
        // jump.
        if (collision.gameObject.CompareTag("floor"))
        {
            isJumping = false;
            
        }
     }
    
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("floor"))
        {
            isJumping = true;

        }
    }

}
