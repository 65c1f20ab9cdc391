// Stand-in for the Windows audio endpoints (Core Audio / WASAPI, served by NAudio.Wasapi on Windows).
// An endpoint is a WAV file of 32-bit float samples in the folder named by AUDIO_ENDPOINTS:
// render/*.wav are speakers, capture/*.wav inputs. Capturing one plays its file on, over and over.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

using NAudio.Wave;

namespace NAudio.CoreAudioApi {
	public enum DataFlow { Render, Capture, All }

	public enum DeviceState { All = 15 }

	public class MMDevice {
		internal MMDevice(string path, DataFlow dataFlow) {
			Path = path;
			DataFlow = dataFlow;
		}
		internal string Path { get; private set; }
		public DataFlow DataFlow { get; private set; }
		public string FriendlyName { get { return System.IO.Path.GetFileNameWithoutExtension(Path); } }
	}

	public class MMDeviceEnumerator {
		public IEnumerable<MMDevice> EnumerateAudioEndPoints(DataFlow dataFlow, DeviceState state) {
			string root = Environment.GetEnvironmentVariable("AUDIO_ENDPOINTS") ?? ".";
			foreach(DataFlow flow in new[] { DataFlow.Capture, DataFlow.Render }) {
				string dir = System.IO.Path.Combine(root, flow == DataFlow.Render ? "render" : "capture");
				if((dataFlow == flow || dataFlow == DataFlow.All) && Directory.Exists(dir))
					foreach(string file in Directory.GetFiles(dir, "*.wav"))
						yield return new MMDevice(file, flow);
			}
		}
	}

	public class WasapiCapture : IWaveIn {
		readonly WaveFileReader reader;
		volatile bool recording;
		Thread thread;

		public WasapiCapture(MMDevice device) : this(device, DataFlow.Capture) {}

		protected WasapiCapture(MMDevice device, DataFlow flow) {
			// As WASAPI does, refuse an endpoint of the other direction.
			if(device.DataFlow != flow)
				throw new ArgumentException("wrong endpoint type: " + device.FriendlyName);
			reader = new WaveFileReader(device.Path);
			WaveFormat = reader.WaveFormat;
		}

		public WaveFormat WaveFormat { get; set; }
		public event EventHandler<WaveInEventArgs> DataAvailable;
		public event EventHandler<StoppedEventArgs> RecordingStopped;

		public void StartRecording() {
			recording = true;
			thread = new Thread(Play) { IsBackground = true };
			thread.Start();
		}

		public void StopRecording() {
			recording = false;
		}

		// Hands on the file's frames in buffers of about 10 ms, no faster than the clock.
		void Play() {
			int align = WaveFormat.BlockAlign;
			byte[] buffer = new byte[Math.Max(1, WaveFormat.AverageBytesPerSecond / 100 / align) * align];
			Stopwatch clock = Stopwatch.StartNew();
			long sent = 0;
			while(recording) {
				if(sent * 1000 > clock.ElapsedMilliseconds * WaveFormat.AverageBytesPerSecond) {
					Thread.Sleep(5);
					continue;
				}
				int n = reader.Read(buffer, 0, buffer.Length);
				if(n == 0)
					reader.Position = 0;
				if(n == 0 || !recording)
					continue;
				sent += n;
				DataAvailable?.Invoke(this, new WaveInEventArgs(buffer, n));
			}
			RecordingStopped?.Invoke(this, new StoppedEventArgs());
		}

		// As WASAPI's does, waits for the capture thread to end.
		public void Dispose() {
			StopRecording();
			if(thread != null)
				thread.Join();
			reader.Dispose();
		}
	}
}

namespace NAudio.Wave {
	public class WasapiLoopbackCapture : NAudio.CoreAudioApi.WasapiCapture {
		public WasapiLoopbackCapture(NAudio.CoreAudioApi.MMDevice device)
			: base(device, NAudio.CoreAudioApi.DataFlow.Render) {}
	}
}
