/*
 * On enable, sets the configured local scale when height divided by width falls below minRatio,
 * and otherwise leaves the scale unchanged.
 */
using UnityEngine;

public class ScaleIfBelowScreenRatio : MonoBehaviour
{
    
    public float minRatio;
    public float XScale;
    public float yScale;
    public float zScale = 1.0f;

    public bool CheckScale()
    {
        float screenRatio = (float)Screen.height / Screen.width;
        if(screenRatio < minRatio) {
            transform.localScale = new Vector3(XScale, yScale, zScale);
            return true;
        }
        return false;
    }

    private void OnEnable() {
        CheckScale();
    }
}
