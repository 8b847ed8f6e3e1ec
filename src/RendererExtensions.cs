using UnityEngine;

public static class RendererExtensions
{
    /// <summary>
    /// True where the renderer's bounds are at least partly on the camera's screen.
    /// </summary>
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        Vector3 min = camera.WorldToScreenPoint(renderer.bounds.min);
        Vector3 max = camera.WorldToScreenPoint(renderer.bounds.max);
        return max.x >= 0 && min.x <= camera.pixelWidth && max.y >= 0 && min.y <= camera.pixelHeight;
    }
}
