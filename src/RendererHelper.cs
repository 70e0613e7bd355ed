/*
 * Extension methods set a renderer's main texture or color, and do nothing when the material is
 * null.
 */
using UnityEngine;

public static class RendererHelper
{
	public static void SetTexture(this Renderer renderer, Texture texture)
	{
		// In play mode this edits the renderer's own material copy; otherwise it edits the shared
		// material.
		Material material = Application.isPlaying ? renderer.material : renderer.sharedMaterial;
		if(material != null)
		{
			material.mainTexture = texture;
		}
	}

	public static void SetColor(this Renderer renderer, Color color)
	{
		Material material = Application.isPlaying ? renderer.material : renderer.sharedMaterial;
		if(material != null)
		{
			material.color = color;
		}
	}
}
