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
        // A cached transform set in the Inspector is kept; otherwise both caches are filled here.
        if (transformCached == null)
        {
            gameObjCached = gameObject;
            transformCached = gameObjCached.transform;
        }
        // Runs on every Awake, so the renderer list matches the children at that moment.
        Renderers = gameObjCached.GetComponentsInChildren<MeshRenderer>();
    }
}
