/*
 * Each frame tests a small circle for the portal layer and, on overlap, loads the scene named in
 * sceneNames, logging the result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class portalDetect : MonoBehaviour
{
    private bool onPortal;
    public Transform isPortal;
    public LayerMask potalLayer;
    public string sceneNames;

    private void Update()
    {
        onPortal = Physics2D.OverlapCircle(isPortal.position, 0.02f, potalLayer);
        print(onPortal);
        if (onPortal)
        {
            SceneManager.LoadScene(sceneNames);
            print("colide");

        }
    }

}
