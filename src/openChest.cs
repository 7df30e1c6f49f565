/*
 * Plays the chest opening animation once, the first time a player-layer collider overlaps a small
 * circle at playerFind.
 */
using UnityEngine;

public class openChest : MonoBehaviour
{
    public Animator anim;
    private bool hasBeenOpened ;
    public Transform playerFind;
    public LayerMask playerLayer;
    private bool OnPlayer;

    // Update is called once per frame
    void Update()
    {
        if (OnPlayerDetect() && !hasBeenOpened)
        {
            anim.SetBool("openChest", true);
            // Setting this keeps later overlaps from triggering the animation again.
            hasBeenOpened = true;
            print("player");

        }
    }
    private bool OnPlayerDetect()
    {
        OnPlayer = Physics2D.OverlapCircle(playerFind.position, 0.02f, playerLayer);
        return OnPlayer;
    }
}
