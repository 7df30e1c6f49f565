/*
 * Subtracts one from a health count starting at five per Space press, showing it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{
    int health = 5;
    public Text healthText;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            health -=1;
        }
        healthText.text = "HEALTH :" + health.ToString();
    }
}
