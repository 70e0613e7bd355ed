/*
 * Checks ResolutionHelper.GetScale for three screen sizes, and checks that the tint extensions
 * leave the shared material alone while playing but change it otherwise.
 */
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Theory]
    [InlineData(1536, 2048, 1.125f)]
    [InlineData(1920, 1080, 1.1294f)]
    [InlineData(1080, 2340, 0.8862f)]
    public void ScaleShrinksOnlyWhenContentWouldNotFit(int width, int height, float scale)
    {
        Camera.main = new GameObject("camera").AddComponent<Camera>();
        Camera.main.orthographicSize = 9.6f;
        // 1536 by 2048 gives an aspect of 0.75, so CameraHelper sees 19.2 units high by 14.4 wide.
        Camera.main.aspect = (float)width / height;
        Assert.Equal(scale, ResolutionHelper.GetScale(), 0.0001f);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TintChangesTheSharedMaterialOnlyWhenNotPlaying(bool playing)
    {
        Application.isPlaying = playing;
        Renderer renderer = new GameObject("renderer").AddComponent<Renderer>();
        renderer.sharedMaterial = new Material();
        var red = new Color { r = 1, a = 1 };
        renderer.SetColor(red);
        renderer.SetTexture(new Texture());
        Assert.Equal(playing, renderer.sharedMaterial.color.Equals(default(Color)));
        Assert.Equal(red, renderer.material.color);
        Assert.NotNull(renderer.material.mainTexture);
        // isPlaying is static, so it is put back for the tests that follow.
        Application.isPlaying = true;
    }
}
