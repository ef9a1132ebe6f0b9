// Stand-in for the Unity engine (UnityEngine): puts the static state of the rendering/audio stand-ins back to its start values (for Host.Reset). Not Unity's code.
using UnityEngine.Rendering;

namespace UnityEngine
{
    internal static class RestState
    {
        internal static void Reset()
        {
            RenderSettings.fog = false; RenderSettings.ambientMode = AmbientMode.Skybox; RenderSettings.skybox = null;
            RenderSettings.ambientSkyColor = new Color(0.212f, 0.227f, 0.259f);
            RenderSettings.ambientEquatorColor = new Color(0.114f, 0.125f, 0.133f);
            RenderSettings.ambientGroundColor = new Color(0.047f, 0.043f, 0.035f);
            QualitySettings.SetQualityLevel(0); QualitySettings.shadowDistance = 150f;
            QualitySettings.asyncUploadTimeSlice = 2; QualitySettings.asyncUploadBufferSize = 16; QualitySettings.asyncUploadPersistentBuffer = true;
            Screen.lockCursor = false; Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Display.displays = new[] { new Display() };
            AudioListener.volume = 1f;
            Gizmos.color = Color.white;
        }
    }
}
