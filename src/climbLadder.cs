/*
 * Lets the player climb while upward input is held over a ladder-layer overlap at the ladder
 * point, turning gravity off and setting the climb animation flag; otherwise gravity and the flag
 * are reset.
 */
using UnityEngine;

public class climbLadder : MonoBehaviour
{
    public Transform ladder;
   private bool canClimb;
    private Vector2 pos;
    public LayerMask ladderLayer;
    public bool onLadder;

    private Animator anim;
    private Rigidbody2D rb;
    private int climbingSpeed=1;




    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        pos = transform.position;
        float vert = Input.GetAxis("Vertical");
        // Only positive vertical input climbs; zero or downward input takes the else branch and
        // restores gravity.
        if(vert > 0 && isLadder())
        {
            onLadder = true;
            rb.gravityScale = 0;
            // At speed 1, full input and a 0.02 s step, y rises by 0.02 per physics step.
            pos.y += climbingSpeed * vert*Time.fixedDeltaTime;
            transform.position = pos;
            anim.SetBool("canClimb",true);
        }
        else
        {
            onLadder = false;
            rb.gravityScale = 1;
            anim.SetBool("canClimb",false);
        }


    }
    private bool isLadder()
    {
        canClimb = Physics2D.OverlapCircle(ladder.position, 0.02f, ladderLayer);
        return canClimb;
    }
}
