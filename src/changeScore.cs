using UnityEngine;
using UnityEngine.UI;
using System;

public class changeScore : MonoBehaviour
{
    public bool onChest;
    public Int32 score;
    public Text txt;
    public Transform chests;
    public LayerMask chestLayer;


    // Update is called once per frame
    void Update()
    {
        // Adds one point on the frame that the chest check comes into contact, not on every frame
        // that the overlap holds.
        if (!onChest & detectChest())
        {
            score++;
            txt.text = "Score:" + score.ToString();
         }
    }
    public bool detectChest()
    {
        // The radius is 0.02 world units, so the chests transform must sit almost exactly on a
        // collider in chestLayer.
        onChest = Physics2D.OverlapCircle(chests.position, 0.02f, chestLayer);
        return onChest;
    }
    
}
