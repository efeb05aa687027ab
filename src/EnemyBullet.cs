/*
 * Moves an enemy shot opposite its right direction and, on touching the player, removes itself and
 * sends Damage to the player's object and children.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public float speed;
    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = transform.right * -speed;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            Destroy(gameObject);
            other.gameObject.BroadcastMessage("Damage");
        }
    }
}
