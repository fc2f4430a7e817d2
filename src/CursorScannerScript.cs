/*
 * Each frame, places this object at the mouse's world position, raised 0.4 units on Y.
 */
using UnityEngine;

public class CursorScannerScript : MonoBehaviour {

    Vector2 offset = new Vector2(0, 0.4f);

    void Update()
    {
        transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
    }
}
