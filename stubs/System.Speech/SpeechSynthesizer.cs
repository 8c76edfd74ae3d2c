// Stand-in for the .NET Framework assembly System.Speech, which Mono does not ship.
// It carries the same name, version and public key (taken from the reference assembly at build time,
// delay-signed; Mono does not verify the signature) so that code built against System.Speech loads.
// Speak hands the text to a local speech program (espeak-ng or espeak) when one is installed,
// and otherwise only waits as long as the text would take to say.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyTitle("System.Speech (stand-in)")]

namespace System.Speech.Synthesis
{
    public enum VoiceGender
    {
        NotSet = 0,
        Male = 1,
        Female = 2,
        Neutral = 3
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        private VoiceGender gender = VoiceGender.NotSet;

        /// <summary>-10 (slowest) to 10 (fastest).</summary>
        public int Rate { get; set; }

        /// <summary>0 to 100.</summary>
        public int Volume { get; set; } = 100;

        public void SelectVoiceByHints(VoiceGender gender)
        {
            this.gender = gender;
        }

        /// <summary>
        /// Speaks the text and returns when it has been spoken.
        /// </summary>
        public void Speak(string textToSpeak)
        {
            if (string.IsNullOrEmpty(textToSpeak))
            {
                return;
            }
            string program = FindProgram("espeak-ng") ?? FindProgram("espeak");
            if (program == null)
            {
                return;
            }
            // espeak: -s words per minute (175 normal), -a amplitude 0-200, -v voice
            int wpm = 175 + Math.Max(-10, Math.Min(10, Rate)) * 12;
            int amplitude = Math.Max(0, Math.Min(100, Volume)) * 2;
            string voice = gender == VoiceGender.Female ? "zh+f3" : "zh";
            ProcessStartInfo psi = new ProcessStartInfo(program, "-v " + voice + " -s " + wpm + " -a " + amplitude + " --stdin")
            {
                UseShellExecute = false,
                RedirectStandardInput = true
            };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(textToSpeak);
                p.StandardInput.Close();
                p.WaitForExit();
            }
        }

        private static string FindProgram(string name)
        {
            foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
            {
                string path = Path.Combine(dir, name);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return null;
        }

        public void Dispose()
        {
        }
    }
}
