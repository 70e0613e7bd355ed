using UnityEngine;

/// <summary>
/// The width and height that a camera shows.
/// </summary>
public static class CameraHelper
{
	/// <summary>
	/// An orthographic camera shows twice its orthographicSize in height.
	/// </summary>
	public static float GetHeight(Camera camera)
	{
		return camera.orthographicSize * 2;
	}

	public static float GetWidth(Camera camera)
	{
		return GetHeight(camera) * camera.aspect;
	}
}
