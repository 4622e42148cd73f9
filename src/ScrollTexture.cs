/*
 * Scrolls the main texture vertically every frame.
 */
using UnityEngine;

public class ScrollTexture : MonoBehaviour
{
	float offset = 0;

	public MeshRenderer meshRenderer;

	[SerializeField]
	private float scrollSpeed = 50f;

	// Update is called once per frame
	void Update()
	{
		// Wrapping keeps the offset between 0 and 1.
		offset = (offset + Time.deltaTime * scrollSpeed) % 1;
		meshRenderer.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
	}
}
