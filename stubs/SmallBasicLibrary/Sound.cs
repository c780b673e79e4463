// Stand-in for Small Basic's Sound: this machine has no audio device, so every call is silent and
// returns at once.
namespace Microsoft.SmallBasic.Library
{
    public static class Sound
    {
        public static void Play(Primitive filePath) { }

        public static void Stop(Primitive filePath) { }

        public static void Pause(Primitive filePath) { }

        public static void PlayAndWait(Primitive filePath) { }
    }
}
