// Stand-in for 360 Screenshot Capture (I360Render, Unity Asset Store panorama capture): Capture, which renders nothing and returns no image bytes. Not the asset's code.
using UnityEngine;

public static class I360Render
{
    /// <summary>
    /// Always returns an empty array, unlike the real Capture, which returns the rendered panorama
    /// as encoded image bytes.
    /// </summary>
    public static byte[] Capture(int width = 1024, bool encodeAsJPEG = true, Camera renderCam = null, bool faceCameraDirection = true)
    {
        return new byte[0];
    }
}
