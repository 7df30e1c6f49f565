/*
 * Loads the scene named "level 1" as soon as a pointer presses this UI element; releasing does
 * nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class clickButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        SceneManager.LoadScene("level 1");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }
}
