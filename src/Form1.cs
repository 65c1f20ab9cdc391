/*
 * Records audio from a WASAPI endpoint into a WAV file named by the current time, using loopback
 * capture for playback devices. On load a one-shot timer lists every endpoint, test-opens each one
 * and fills the combo box, whose chosen index is saved to an ini file. The start button toggles
 * recording: the capture thread's DataAvailable handler writes buffers under locker and sets
 * ticker to the seconds recorded, and a 100 ms UI timer shows that time and the peak level. ticker
 * is -1 when idle.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Collections.Generic;

using NAudio.Wave;
using NAudio.CoreAudioApi;

using Timer = System.Windows.Forms.Timer;

namespace SoundBottler {
	public partial class Form1 : Form {
		
		class Dev : IComparable {
			private string devstr;
			private MMDevice _dev;
			public MMDevice dev {
				get { return _dev; }
				set {
					_dev = value;
					// The prefix marks playback endpoints, which gStart_Click and test record
					// through loopback instead of direct capture.
					devstr = (speaker() ? "( speaker )  " : "[ input ]  ") + dev.FriendlyName;
				}
			}
			public Dev(MMDevice dev) {
				this.dev = dev;
			}
			public override string ToString() {
				return devstr;
			}
			public bool speaker() {
				return dev.DataFlow == DataFlow.All || dev.DataFlow == DataFlow.Render;
			}
			/// <summary>
			/// Opens the matching capture object and disposes it at once; any exception drops the
			/// device from the list.
			/// </summary>
			public bool test() {
				try {
					if(!speaker())
						new WasapiCapture(dev).Dispose();
					else
						new WasapiLoopbackCapture(dev).Dispose();
						return true;
				} catch {}
				return false;
			}
			public int CompareTo(object obj) {
				Dev o = (Dev)obj;
				return ToString().CompareTo(o.ToString());
			}
		}
		
		
		public Form1() {
			InitializeComponent();
		}
		
		void Form1_Load(object sender, EventArgs e) {
			locker = new object();
			gDev.Enabled = gStart.Enabled = false;
			// Enumeration runs from a timer tick so the form is painted first, with its controls
			// disabled until the tick finishes.
			Application.DoEvents();
			Timer t = new Timer();
			t.Interval = 100;
			t.Tick += new EventHandler(t_Tick);
			t.Start();
			trec = new Timer();
			trec.Interval = 100;
			trec.Tick += new EventHandler(trec_Tick);
		}
		
		
		void t_Tick(object sender, EventArgs e) {
			((Timer)sender).Stop();
			string oldText = gText.Text;
			gTime.ForeColor = SystemColors.ControlDark;
			gTime.Font = new Font(gTime.Font.FontFamily, gTime.Font.Size*5);
			MMDeviceEnumerator DevEnum = new MMDeviceEnumerator();
			//fill, sort
			List<Dev> list = new List<Dev>();
			foreach(MMDevice dev in DevEnum.EnumerateAudioEndPoints(DataFlow.All, DeviceState.All))
				list.Add(new Dev(dev));
			list.Sort();
			//test all
			for(int i=0; i<list.Count; i++) {
				// The slash count shrinks as devices are tested: with 4 devices it shows 4
				// slashes, then 3, down to 1.
				gText.Text = "\nEvaluating your devices\n\n" + new string('/', list.Count-i);
				Application.DoEvents();
				if(list[i].test())
					gDev.Items.Add(list[i]);
			}
			// The saved index refers to the filtered list; a missing, unparsable or out-of-range
			// value falls back to the first entry. Setting SelectedIndex also rewrites the ini
			// through gDev_SelectedIndexChanged.
			try { gDev.SelectedIndex = Convert.ToInt32(File.ReadAllText("SoundBottler.ini")); }
			catch { if(gDev.Items.Count > 0) gDev.SelectedIndex = 0; }
			gText.Text = oldText;
			gDev.Enabled = gStart.Enabled = gDev.Items.Count > 0;
			ticker = -1;
		}
		
		void gDev_SelectedIndexChanged(object sender, EventArgs e) {
			File.WriteAllText("SoundBottler.ini", gDev.SelectedIndex.ToString());
		}
		
		/// <summary>
		/// If stopping has not finished within one second, the process is ended.
		/// </summary>
		void watchdog() {
			Thread.Sleep(1000);
			if(!disposeOK)
				System.Diagnostics.Process.GetCurrentProcess().Kill();
		}
		
		void gStart_Click(object sender, EventArgs e) {
			//already running
			if(ticker >= 0) {
				disposeOK = false;
				new Thread(watchdog).Start();
				gStart.Text = "w  a  i  t";
				Application.DoEvents();
				waveIn.StopRecording();
				// Under the lock, so that no buffer is written into the closed file. Dispose waits
				// for the capture thread, whose last buffer may wait for the lock, so it runs outside.
				lock(locker) {
				ticker = -1;
				writer.Close();
				}
				waveIn.Dispose();
				writer.Dispose();
				disposeOK = true;
				gDev.Enabled = true;
				gTime.ForeColor = SystemColors.ControlDark;
				gStart.Text = "S T A R T";
				return;
			}
			//start
			ticker = 0;
			gDev.Enabled = false;
			string fname = DateTime.Now.ToString("yyyy-MM-dd_HH.mm.ss.wav");
			Dev dev = (Dev)gDev.SelectedItem;
			waveIn = (dev.speaker() ?
				new WasapiLoopbackCapture(dev.dev) :
				new WasapiCapture(dev.dev));
			writer = new WaveFileWriter(fname, waveIn.WaveFormat);
			waveIn.DataAvailable += new EventHandler<WaveInEventArgs>(waveIn_DataAvailable);
			waveIn.StartRecording();
			gRate.Text = waveIn.WaveFormat.SampleRate+" Hz";
			gSize.Text = waveIn.WaveFormat.BitsPerSample+" bit";
			gCh.Text = waveIn.WaveFormat.Channels.ToString();
			gEnc.Text = waveIn.WaveFormat.Encoding.ToString();
			gTime.ForeColor = SystemColors.ControlText;
			gStart.Text = "S T O P";
			trec.Start();
		}
		
		void waveIn_DataAvailable(object sender, WaveInEventArgs e) {
			lock(locker) {
			if(ticker >= 0)
				writer.Write(e.Buffer, 0, e.BytesRecorded);
			}
			double v = 0;
			for(int i=0; i<e.BytesRecorded; i+=4)
				v = Math.Max(v, BitConverter.ToSingle(e.Buffer, i));
			vu = Math.Max(v, vu);
			// Integer byte division gives whole seconds: 1,058,400 bytes at 352,800 bytes per
			// second gives 3.
			double len = writer.Length / writer.WaveFormat.AverageBytesPerSecond;
			lock(locker) {
			if(ticker >= 0)
				ticker = (int)len;
			}
		}
		
		void trec_Tick(object sender, EventArgs e) {
			if(ticker < 0) {
				trec.Stop();
				return;
			}
			//visual output
			int mm = ticker / 60;
			int ss = ticker % 60;
			gTime.Text = string.Format("{0:00}:{1:00}", mm, ss);
			// A peak of 1.0 fills the group box width. Resetting vu makes each tick show the peak
			// since the previous one.
			gVu.Width = (int)(groupBox2.Width * vu);
			vu = 0;
		}
		
		void Form1_FormClosing(object sender, FormClosingEventArgs e) {
			if(ticker >= 0)
				gStart_Click(null, null);
			// The process is ended after any recording has been stopped.
			System.Diagnostics.Process.GetCurrentProcess().Kill();
		}
	}
}
