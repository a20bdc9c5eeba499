// Stand-in for System.Speech.AudioFormat: the callers only import this namespace, so it holds one type to make it exist.
namespace System.Speech.AudioFormat
{
    public enum AudioChannel
    {
        Mono = 1,
        Stereo = 2
    }
}
