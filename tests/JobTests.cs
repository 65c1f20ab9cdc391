/*
 * Drives Form1 through its named controls on the test thread. Each test builds a fresh endpoint
 * folder holding a speaker WAV, a microphone WAV and an unreadable file, then points
 * AUDIO_ENDPOINTS and the working folder at it. It opens the form and pumps its message loop until
 * a condition holds. The checks cover the listed endpoints, the choice saved in SoundBottler.ini,
 * the recorded WAV's name and samples, and the time and level shown. The close test runs this
 * assembly again as a child process through Main.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using NAudio.Wave;
using Xunit;

// The tests share the process's working folder, environment and UI thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SoundBottler.Tests {
	public class JobTests {
		static readonly WaveFormat speakerFormat = WaveFormat.CreateIeeeFloatWaveFormat(8000, 2);
		static readonly WaveFormat microphoneFormat = WaveFormat.CreateIeeeFloatWaveFormat(11025, 1);
		/// <summary>
		/// 800 values over two channels make 400 frames, 50 ms at 8000 Hz, so a 300 ms recording
		/// wraps this ramp several times.
		/// </summary>
		static readonly float[] speaker = Enumerable.Range(0, 800).Select(i => i / 1000f).ToArray();
		/// <summary>
		/// Ramps from 0 to 0.75 over 200 mono frames, about 18 ms at 11025 Hz.
		/// </summary>
		static readonly float[] microphone = Enumerable.Range(0, 200).Select(i => 0.75f * i / 199).ToArray();

		// Endpoints in a fresh folder, which becomes the working folder.
		static string MakeEndpoints(string ini) {
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(dir, "render"));
			Directory.CreateDirectory(Path.Combine(dir, "capture"));
			using(var w = new WaveFileWriter(Path.Combine(dir, "render", "Speakers.wav"), speakerFormat))
				w.WriteSamples(speaker, 0, speaker.Length);
			using(var w = new WaveFileWriter(Path.Combine(dir, "capture", "Microphone.wav"), microphoneFormat))
				w.WriteSamples(microphone, 0, microphone.Length);
			// The listing test expects only two entries, so an endpoint that fails to open is left
			// out.
			File.WriteAllText(Path.Combine(dir, "capture", "Broken.wav"), "no wave");
			// Both settings are process-wide; the ini file and every recording land in this
			// folder.
			Environment.SetEnvironmentVariable("AUDIO_ENDPOINTS", dir);
			Environment.CurrentDirectory = dir;
			// With no ini file, the form falls back to the first entry.
			if(ini != null)
				File.WriteAllText("SoundBottler.ini", ini);
			return dir;
		}

		static Form1 Open() {
			var form = new Form1();
			form.Show();
			// The tests take an enabled gStart as the form being ready.
			Pump(() => Find<Button>(form, "gStart").Enabled);
			return form;
		}

		static T Find<T>(Form form, string name) where T : Control {
			// Searches nested controls; Single fails if the name is absent or appears twice.
			return (T)form.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Handles the UI thread's messages every 10 ms until the condition holds, failing after 10
		/// seconds.
		/// </summary>
		static void Pump(Func<bool> until) {
			Stopwatch clock = Stopwatch.StartNew();
			while(!until()) {
				Assert.True(clock.ElapsedMilliseconds < 10000, "timed out");
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		static void Wait(int ms) {
			Stopwatch clock = Stopwatch.StartNew();
			Pump(() => clock.ElapsedMilliseconds >= ms);
		}

		// The close test's child process: opens the window, maybe records, then closes it.
		static int Main(string[] args) {
			Form1 form = Open();
			if(args[0] == "record") {
				Find<Button>(form, "gStart").PerformClick();
				Wait(300);
			}
			form.Close();
			// A plain return gives 3, unlike the exit code the close test expects.
			return 3;
		}

		[Fact]
		public void StartListsTheEndpointsThatOpenSorted() {
			MakeEndpoints(null);
			Form1 form = Open();
			ComboBox dev = Find<ComboBox>(form, "gDev");
			// The speaker comes first although capture endpoints are enumerated first, so the list
			// is sorted.
			Assert.Equal(new[] { "( speaker )  Speakers", "[ input ]  Microphone" },
				dev.Items.Cast<object>().Select(o => o.ToString()));
			Assert.True(dev.Enabled);
			form.Hide();
		}

		[Theory]
		[InlineData("1", 1)]
		[InlineData(null, 0)]
		[InlineData("one", 0)]
		[InlineData("2", 0)]
		public void StartSelectsTheSavedChoiceElseTheFirst(string ini, int selected) {
			MakeEndpoints(ini);
			Form1 form = Open();
			Assert.Equal(selected, Find<ComboBox>(form, "gDev").SelectedIndex);
			form.Hide();
		}

		[Fact]
		public void ChoosingAnOutletSavesItsPosition() {
			MakeEndpoints("0");
			Form1 form = Open();
			Find<ComboBox>(form, "gDev").SelectedIndex = 1;
			// The file holds just the new index.
			Assert.Equal("1", File.ReadAllText("SoundBottler.ini"));
			form.Hide();
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		public void RecordsTheChosenOutletIntoAWavUntilStop(int index) {
			// After sorting, index 0 is the speaker and 1 the microphone.
			WaveFormat format = index == 0 ? speakerFormat : microphoneFormat;
			float[] samples = index == 0 ? speaker : microphone;
			string dir = MakeEndpoints(index.ToString());
			Form1 form = Open();
			Button start = Find<Button>(form, "gStart");
			ComboBox dev = Find<ComboBox>(form, "gDev");
			// One second back, since the file name keeps whole seconds only.
			DateTime before = DateTime.Now.AddSeconds(-1);
			start.PerformClick();
			Assert.Equal("S T O P", start.Text);
			Assert.False(dev.Enabled);
			Assert.Equal(format.SampleRate + " Hz", Find<Label>(form, "gRate").Text);
			Assert.Equal("32 bit", Find<Label>(form, "gSize").Text);
			Assert.Equal(format.Channels.ToString(), Find<Label>(form, "gCh").Text);
			Assert.Equal("IeeeFloat", Find<Label>(form, "gEnc").Text);
			Wait(300);
			// The window is busy for a moment as STOP is pressed, while buffers keep coming.
			form.BeginInvoke(new Action(() => Thread.Sleep(100)));
			start.PerformClick();
			Assert.Equal("S T A R T", start.Text);
			Assert.True(dev.Enabled);
			string file = Directory.GetFiles(dir, "*.wav").Single();
			DateTime started = DateTime.ParseExact(Path.GetFileName(file), "yyyy-MM-dd_HH.mm.ss'.wav'", null);
			Assert.InRange(started, before, DateTime.Now);
			using(var reader = new WaveFileReader(file)) {
				Assert.Equal(format, reader.WaveFormat);
				Assert.True(reader.SampleCount > samples.Length);
				ISampleProvider recorded = reader.ToSampleProvider();
				// SampleCount counts frames, hence the multiply by channels.
				float[] got = new float[reader.SampleCount * format.Channels];
				Assert.Equal(got.Length, recorded.Read(got, 0, got.Length));
				// Value i must equal source value i modulo its length: the recording starts at the
				// file's beginning and wraps without gaps or lost buffers.
				Assert.Equal(Enumerable.Range(0, got.Length).Select(i => samples[i % samples.Length]), got);
			}
			form.Hide();
		}

		[Fact]
		public void ShowsTheElapsedTimeAndTheLevelWhileRecording() {
			MakeEndpoints("1");
			Form1 form = Open();
			Button start = Find<Button>(form, "gStart");
			start.PerformClick();
			Pump(() => Find<Label>(form, "gTime").Text == "00:01");
			// The microphone peaks at 0.75, so the level bar should fill three quarters of its
			// group box, truncated.
			Assert.Equal((int)(Find<GroupBox>(form, "groupBox2").Width * 0.75), Find<Label>(form, "gVu").Width);
			start.PerformClick();
			form.Hide();
		}

		[Theory]
		[InlineData("record")]
		[InlineData("idle")]
		public void ClosingEndsTheProcessAfterClosingTheRecording(string mode) {
			string dir = MakeEndpoints(null);
			// Starts the Main above under mono, with the mode as its argument.
			var child = Process.Start(new ProcessStartInfo("mono",
				"\"" + new Uri(typeof(JobTests).Assembly.CodeBase).LocalPath + "\" " + mode) { UseShellExecute = false });
			Assert.True(child.WaitForExit(20000));
			// 137 is 128 plus 9, the status of a process ended by SIGKILL.
			Assert.Equal(137, child.ExitCode); // killed by Form1, not returned from Main
			string[] files = Directory.GetFiles(dir, "*.wav");
			// An idle close leaves no recording; a recording close leaves exactly one.
			Assert.Equal(mode == "record" ? 1 : 0, files.Length);
			foreach(string file in files)
				using(var reader = new WaveFileReader(file))
					Assert.True(reader.Length > 0); // the header was written on close
		}
	}
}
