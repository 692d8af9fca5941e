/*
 * Shows or hides nameTag every frame to match isPressed, which ShowName flips.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameTagToggle : MonoBehaviour
{
    public bool isPressed = true;

    void Start()
    {
    }

    void Update()
    {
        if (isPressed) {
            nameTag.SetActive(true);
        }

        if (!isPressed) {
            nameTag.SetActive(false);
        }
    }

    public void ShowName() {
        // Each call flips the flag; Update applies it on the next frame.
        isPressed = !isPressed;
    }
    public GameObject nameTag;
    
}
