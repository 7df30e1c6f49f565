/*
 * Drives the player: Update quits on Escape and jumps with an impulse when a ground circle
 * overlaps, while FixedUpdate moves the transform horizontally, flips the sprite toward the input
 * direction and drives the walk sound and isMoving animation flag.
 */
using UnityEngine;

public class movement : MonoBehaviour
{
    public int speed = 2;
    public float jumpForce = 0.1f;
    private bool onFloor;
    public Transform groundCheck;
    public LayerMask groundLayer;

    private Rigidbody2D rb;
    private Animator anim;
    private SpriteRenderer sprite;
    public AudioSource jump;
    public AudioSource walk;

    private climbLadder Ladder;


    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame



    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            print("hi");
            Application.Quit();
        }
        // Key presses are read in Update because GetKeyDown holds for only one frame, which
        // FixedUpdate can miss.
        if (Input.GetKeyDown(KeyCode.Space) && onGround())
        {
            jump.Play();
            rb.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
        }

    }

    void FixedUpdate()
    {

        float hMove = Input.GetAxis("Horizontal");
        flip(hMove);
        Vector2 pos = transform.position;
        pos.x += speed * hMove * Time.fixedDeltaTime;
        transform.position = pos;
        // The isMoving flag is set only on a step where walk is already playing, so it turns on
        // one step after movement starts.
        if(hMove < 0 || hMove > 0)
        {
            if (!walk.isPlaying)
            {
              walk.Play();
            }else if (walk)
            {
                anim.SetBool("isMoving",true);
            

            }
        }else
        {
            anim.SetBool("isMoving", false);
        }

    }
    private void flip(float h)
    {
        // Zero input leaves flipX unchanged, keeping the last facing.
        if (h < 0)
        {
            sprite.flipX = true;
        }else if (h > 0)
        {
            sprite.flipX = false;
        }
    }
    private bool onGround()
    {
        onFloor = Physics2D.OverlapCircle(groundCheck.position, 0.2f, groundLayer);
        return onFloor;
    }

}
