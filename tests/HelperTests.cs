using UnityEngine;
using Xunit;

public class HelperTests
{
    [Theory]
    [InlineData(1536, 2048, 9.6f, 0.75f, 1.125f)]
    [InlineData(1920, 1080, 9.6f, 1920f / 1080, 1.1294f)]
    [InlineData(3, 1, 1f, 0.25f, 0.05f)]
    public void ScaleShrinksOnlyWhenContentWouldNotFit(int width, int height, float size, float aspect, float scale)
    {
        Screen.width = width;
        Screen.height = height;
        Camera.main = new GameObject("camera").AddComponent<Camera>();
        Camera.main.orthographicSize = size;
        Camera.main.aspect = aspect;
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
        Application.isPlaying = true;
    }
}
