// Stand-ins for device plug-ins and image effects the scripts reference:
// - iosPluginInterface: the iOS jailbreak-lookup plug-in. This machine is no jailbroken phone,
//   so it answers 0; only a test's own call to SetLookupAnswer makes it answer 1.
// - MotionBlur: Unity's motion-blur image effect, a plain component that holds its settings.
// - UnityEngine.Audio.AudioMixer: the audio mixer asset type, plain.
using UnityEngine;

public static class iosPluginInterface
{
    static int answer;

    public static int StartLookup() { return answer; }

    /// <summary>For tests only: what the next lookups answer.</summary>
    public static void SetLookupAnswer(int value) { answer = value; }
}

public class MotionBlur : MonoBehaviour
{
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public bool SetFloat(string name, float value) { return true; }
    }
}
