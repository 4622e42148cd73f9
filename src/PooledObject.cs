using UnityEngine;

public class PooledObject : MonoBehaviour
{
    public GameObject prefab;
    public bool Active;

    public bool DisableRenderers = false;
    public MeshRenderer[] Renderers;

    public GameObject gameObjCached;
    public Transform transformCached;

	void Awake()
    {
        // Caches set in the Inspector are kept when both are set; otherwise both are filled here.
        if (transformCached == null || gameObjCached == null)
        {
            gameObjCached = gameObject;
            transformCached = gameObjCached.transform;
        }
        // Runs on every Awake, so the renderer list matches the children at that moment.
        Renderers = gameObjCached.GetComponentsInChildren<MeshRenderer>();
    }
}
