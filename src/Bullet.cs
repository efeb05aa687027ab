/*
 * Moves a player shot along its right direction; on touching an enemy it lets the enemy's spawner
 * spawn again, removes both objects, and reports a hit upward.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed;
    private Rigidbody2D rb;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = transform.right * speed;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.transform.parent.GetComponent<SpawnEnemies>().respawn();
            Destroy(other.gameObject);
            gameObject.SendMessageUpwards("hit");
            Destroy(gameObject);
        }
    }
}
