/*
 * Every frame checks a small circle for the death layer; on overlap it destroys this object and
 * reloads the current scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class death : MonoBehaviour
{
    private bool hasFall;
    public Transform deahtHit;
    public LayerMask deathLayer;


    // Update is called once per frame
    void Update()
    {
        hasFall = Physics2D.OverlapCircle(deahtHit.position, 0.01f, deathLayer);
        if (hasFall)
        {
         Destroy(gameObject);
         SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
