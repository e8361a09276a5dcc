// Stand-in for the System.Speech synthesizer, which Mono does not ship: no speech engine and no
// sound device. Speak writes one line to standard output naming the voice that the hints picked
// and the text, so that what would be spoken can be seen.
using System;
using System.Globalization;

namespace System.Speech.Synthesis
{
    public enum VoiceGender { Female = 2 }

    public enum VoiceAge { Adult = 30 }

    public sealed class SpeechSynthesizer : IDisposable
    {
        private VoiceGender gender;
        private VoiceAge age;
        private CultureInfo culture;

        public void SelectVoiceByHints(VoiceGender gender, VoiceAge age, int voiceAlternate, CultureInfo culture)
        {
            this.gender = gender;
            this.age = age;
            this.culture = culture;
        }

        public void Speak(string textToSpeak)
        {
            Console.WriteLine($"[speech {culture?.Name} {gender} {age}] {textToSpeak}");
        }

        public void Dispose()
        {
        }
    }
}
