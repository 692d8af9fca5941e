using UnityEngine;
using App.Strings;

/// <summary>
/// Moves, zooms and drag-pans the main camera each frame, but only while the menu reports that the
/// user is not typing, so typed keys don't also steer the view.
/// </summary>
public class CameraController : MonoBehaviour
{
    public float moveSpeed = 10f;
    public float scrollSpeed = 5f;
    public float panSpeed = 0.5f;
    public MenuController EscapeState;
    private Vector3 dragOrigin;

    void Update()
    {
        if (!EscapeState.isTyping)
        {
            Vector3 movement = new Vector3(Input.GetAxis(StringTable.MoveAxisX()), Input.GetAxis(StringTable.MoveAxisY()), 0f);
            transform.position += movement * moveSpeed * Time.deltaTime;

            float scrollInput = Input.GetAxis(StringTable.ZoomAxis());
            // Scrolling up shrinks the orthographic size, which zooms in; scrollSpeed scales one
            // scroll step.
            Camera.main.orthographicSize -= scrollInput * scrollSpeed;

            if (Input.GetKeyDown(KeyCode.Equals))
            {
                Camera.main.orthographicSize -= 10f;
            }
            if (Input.GetKeyDown(KeyCode.Minus))
            {
                Camera.main.orthographicSize += 10f;
            }

            // A size below 1 snaps back to 2, not to 1, so the zoom floor lands slightly wider
            // than the limit. It runs after the key steps, so = cannot leave the size at zero or
            // below for a frame.
            if (Camera.main.orthographicSize < 1f)
            {
                Camera.main.orthographicSize = 2f;
            }

            if (Input.GetMouseButtonDown(2))
            {
                dragOrigin = Input.mousePosition;
            }
            else if (Input.GetMouseButton(2))
            {
                Vector3 mDelta = Input.mousePosition - dragOrigin;
                Vector3 pan = new Vector3(-mDelta.x * panSpeed, -mDelta.y * panSpeed, 0);
                transform.position += pan;
                // Resetting the origin every frame makes each pan use only this frame's mouse
                // movement, not the total since the press.
                dragOrigin = Input.mousePosition;
            }
        }
    }

    void Start()
    {
        
    }
}
