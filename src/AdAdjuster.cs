/*
 * Every frame sets holder's local y to the screen origin's viewport y times twelve.
 */
using UnityEngine;

public class AdAdjuster : MonoBehaviour
{
    public GameObject holder;
    public Camera cam;
    
    void Update()
    {
        holder.transform.localPosition = new Vector3(0f, cam.ScreenToViewportPoint(new Vector3(0, 0, 0)).y * 12.0f, 0.0f);
    }
}
