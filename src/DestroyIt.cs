/*
 * Des only deactivates the game object; it does not destroy it.
 */
using UnityEngine;

public class DestroyIt : MonoBehaviour
{
    public void Des()
    {
        gameObject.SetActive(false);
    }
}
