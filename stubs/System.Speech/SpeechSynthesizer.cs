// Stand-in for System.Speech's SpeechSynthesizer (Volume, Rate, SpeakAsync, SpeakAsyncCancelAll, Dispose), speaking through Debian's espeak-ng.
using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;

namespace System.Speech.Synthesis
{
    public sealed class SpeechSynthesizer : IDisposable
    {
        private readonly object _lock = new object();
        private Task _queue = Task.FromResult(0);
        private Process _current;
        private int _generation;

        /// <summary>音量 0～100（espeak-ng の -a、100 が標準）</summary>
        public int Volume { get; set; } = 100;

        /// <summary>速さ -10～10（0 で espeak-ng 標準の 175 語/分、±10 で 3 倍／1/3）</summary>
        public int Rate { get; set; }

        /// <summary>読み上げを順番待ちに加え、すぐ戻る</summary>
        public void SpeakAsync(string textToSpeak)
        {
            // SpeakAsync here returns nothing, unlike the library, which returns a Prompt. Volume
            // and Rate are used without range checks, while the library's setters throw
            // ArgumentOutOfRangeException outside 0–100 and -10–10.
            string args = "-a " + Volume + " -s " + (int)(175 * Math.Pow(3, Rate / 10.0));
            lock (_lock)
            {
                int gen = _generation;
                _queue = _queue.ContinueWith(_ => Speak(textToSpeak, args, gen));
            }
        }

        /// <summary>待ち中の読み上げを捨て、読み上げ中の espeak-ng を止める</summary>
        public void SpeakAsyncCancelAll()
        {
            lock (_lock)
            {
                _generation++;
                try { if (_current != null && !_current.HasExited) _current.Kill(); } catch (InvalidOperationException) { }
            }
        }

        public void Dispose()
        {
            SpeakAsyncCancelAll();
        }

        private void Speak(string text, string args, int gen)
        {
            Process p;
            lock (_lock)
            {
                if (gen != _generation) return;
                p = Process.Start(new ProcessStartInfo("espeak-ng", args)
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardInput = true
                });
                _current = p;
            }
            using (p)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                try
                {
                    p.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                    p.StandardInput.Close();
                }
                catch (System.IO.IOException) { }
                p.WaitForExit();
                lock (_lock) { if (_current == p) _current = null; }
            }
        }
    }
}
