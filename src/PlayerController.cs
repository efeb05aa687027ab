/*
 * Drives the player ship from Fire1 and the vertical axis or from on-screen Up, Down and Fire
 * buttons, and keeps the score and lives labels current. Shots are parented to shotSpawn so a
 * Bullet's upward hit message reaches hit here; at zero lives Damage hides the parent object and
 * shows the restart UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    public GameObject shot;
    public Transform shotSpawn;
    public float fireRate;
    public GameObject RestartButton;
    public Text ScoreText;
    public Text LivesText;
    public GameObject FinalText;
    public GameObject UpButton;
    public GameObject DownButton;
    public GameObject FireButton;

    private float nextFire;
    private Rigidbody2D rb;
    private GameObject newBullet;
    private int score;
    private int lives = 3;
    private float lastVertical;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector3(0.0f, 0.0f, 0.0f);
        ScoreText.text = "Score: " + score;
        LivesText.text = "Lives: " + lives;
        // Touch buttons are kept only on devices with touch input.
        if (!Input.touchSupported)
        {
            UpButton.SetActive(false);
            DownButton.SetActive(false);
            FireButton.SetActive(false);
        }
        RestartButton.SetActive(false);
        FinalText.SetActive(false);
    }
    void Update()
    {
        if (Input.GetButton("Fire1") && Time.time > nextFire)
        {
            // With fireRate 0.25 and a shot at time 2.0, the next shot is allowed only after 2.25.
            nextFire = Time.time + fireRate;
            newBullet = Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
            newBullet.transform.parent = shotSpawn.transform;
        }
    }
    void FixedUpdate()
    {
        float verticalMovement = Input.GetAxis("Vertical");
        // Only the change in the axis since the last step is added, so moving the axis from 0 to
        // 0.5 adds 0.5 to vertical speed and releasing it takes 0.5 off again; horizontal speed
        // stays zero.
        rb.velocity = new Vector2(0, rb.velocity.y + verticalMovement - lastVertical);
        lastVertical = verticalMovement;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "EnemyBullet")
        {
            Destroy(other.gameObject);
        }
    }
    public void Damage()
    {
        lives -= 1;
        LivesText.text = "Lives: " + lives;
        if (lives==0)
        {
            gameObject.transform.parent.gameObject.SetActive(false);
            RestartButton.SetActive(true);
            FinalText.SetActive(true);
        }
    }
    public void hit()
    {
        score += 1;
        ScoreText.text = "Score: " + score;
    }
    public void Up()
    {
        rb.AddForce(new Vector2(0, 200));
    }
    public void Down()
    {
        rb.AddForce(new Vector2(0, -200));
    }
    public void Fire()
    {
        if (Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
            newBullet = Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
            newBullet.transform.parent = shotSpawn.transform;
        }
    }
}
