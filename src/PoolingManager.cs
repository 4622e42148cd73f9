/// <summary>
/// Returns pooled objects to their pool: no longer Active and hidden, by their renderers where
/// DisableRenderers is set, else by deactivating the object.
/// </summary>
public class PoolingManager
{
	public static void Recycle(PooledObject pooled)
	{
		pooled.Active = false;
		if (pooled.DisableRenderers)
		{
			for (int i = 0; i < pooled.Renderers.Length; i++)
			{
				pooled.Renderers[i].enabled = false;
			}
		}
		else
		{
			pooled.gameObject.SetActive(false);
		}
	}
}
