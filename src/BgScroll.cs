/*
 * Scrolls the RawImage's texture each frame while scrolling is set. It moves the uvRect offset by
 * speed_x and speed_y per second and keeps the rect's width and height unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RawImage))]
public class BgScroll : UnityEngine.MonoBehaviour
{
    // Scroll main texture based on time
    public bool scrolling = false;
    public float speed_x = 0;
    public float speed_y = 0;
    private RawImage rimg;
    private Rect rect;
    float x, y;

    void Awake()
    {
        rimg = GetComponent<RawImage>();
        rect = new Rect();
    }

    void Update()
    {
        if (scrolling)
        {
            x = rimg.uvRect.x + UnityEngine.Time.deltaTime * speed_x;
            y = rimg.uvRect.y + UnityEngine.Time.deltaTime * speed_y;

            // An offset above 1 drops by one, so 1.03 becomes 0.03.
            if (x > 1) x--;
            if (y > 1) y--;

            rect.Set(x, y, rimg.uvRect.width, rimg.uvRect.height);
            rimg.uvRect = rect;
        }
    }
}
