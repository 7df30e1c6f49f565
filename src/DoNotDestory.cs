/*
 * Keeps one Music-tagged object across scene loads, destroying this one if another exists.
 */
using UnityEngine;

public class DoNotDestory : MonoBehaviour
{
    void Awake()
    {
        if (GameObject.FindGameObjectsWithTag("Music").Length > 1)
        {
            Destroy(gameObject);
        }
            DontDestroyOnLoad(gameObject);
    }

}
