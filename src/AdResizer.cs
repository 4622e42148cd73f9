using UnityEngine;

/// <summary>
/// Fits the ad inside maxWidth by maxHeight while keeping the original aspect ratio.
/// </summary>
public class AdResizer : MonoBehaviour
{
    [SerializeField]
    private float originalWidth;
    [SerializeField]
    private float originalHeight;
    private float adRatio;
    [SerializeField]
    private float maxWidth;
    [SerializeField]
    private float maxHeight;
    private RectTransform myRect;

    // Use this for initialization
    void Start()
    {

        myRect = GetComponent<RectTransform>();

        // originalHeight must be nonzero or the ratio becomes infinite or NaN.
        adRatio = originalWidth / originalHeight;

        SetCorrectSize();
    }

    /// <summary>
    /// Example: 320 by 50 gives ratio 6.4; with maxWidth 640 the height is 100, and if maxHeight is
    /// 80 the size becomes 512 by 80.
    /// </summary>
    void SetCorrectSize()
    {
        //maxhieght and max width are being input
        //using max width to determine new height
        float height = maxWidth / adRatio;

        //input new width and new height
        myRect.sizeDelta = new Vector2(maxWidth, height);

        //if height is taller than alloted height then resize with new inputs
        if (height > maxHeight)
        {
            // Height overflowed, so height is capped instead and the width follows from the ratio.
            float width = maxHeight * adRatio;
            myRect.sizeDelta = new Vector2(width, maxHeight);
        }
    }
}
