namespace SoundBottler
{
	partial class Form1
	{
		System.ComponentModel.IContainer components;
		System.Windows.Forms.GroupBox groupBox1;
		System.Windows.Forms.ComboBox gDev;
		System.Windows.Forms.Label gText;
		System.Windows.Forms.Button gStart;
		System.Windows.Forms.GroupBox groupBox2;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.Label gEnc;
		System.Windows.Forms.Label gCh;
		System.Windows.Forms.Label gSize;
		System.Windows.Forms.Label gRate;
		System.Windows.Forms.Label label6;
		System.Windows.Forms.Label label5;
		System.Windows.Forms.Label label4;
		System.Windows.Forms.Label gTime;
		System.Windows.Forms.Label gVu;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gDev = new System.Windows.Forms.ComboBox();
			this.gText = new System.Windows.Forms.Label();
			this.gStart = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.gEnc = new System.Windows.Forms.Label();
			this.gCh = new System.Windows.Forms.Label();
			this.gSize = new System.Windows.Forms.Label();
			this.gRate = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.gTime = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.gVu = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.gDev);
			this.groupBox1.Location = new System.Drawing.Point(12, 140);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(340, 46);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Soundcard outlet to record from";
			// 
			// gDev
			// 
			this.gDev.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gDev.FormattingEnabled = true;
			this.gDev.Location = new System.Drawing.Point(6, 19);
			this.gDev.Name = "gDev";
			this.gDev.Size = new System.Drawing.Size(328, 21);
			this.gDev.TabIndex = 0;
			this.gDev.SelectedIndexChanged += new System.EventHandler(this.gDev_SelectedIndexChanged);
			// 
			// gText
			// 
			this.gText.Location = new System.Drawing.Point(12, 9);
			this.gText.Name = "gText";
			this.gText.Size = new System.Drawing.Size(340, 116);
			this.gText.TabIndex = 1;
			this.gText.Text = resources.GetString("gText.Text");
			this.gText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// gStart
			// 
			this.gStart.Location = new System.Drawing.Point(180, 192);
			this.gStart.Name = "gStart";
			this.gStart.Size = new System.Drawing.Size(172, 23);
			this.gStart.TabIndex = 2;
			this.gStart.Text = "S T A R T";
			this.gStart.UseVisualStyleBackColor = true;
			this.gStart.Click += new System.EventHandler(this.gStart_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.gEnc);
			this.groupBox2.Controls.Add(this.gCh);
			this.groupBox2.Controls.Add(this.gSize);
			this.groupBox2.Controls.Add(this.gRate);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.gTime);
			this.groupBox2.Location = new System.Drawing.Point(12, 241);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(340, 100);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Recording Statistics";
			// 
			// gEnc
			// 
			this.gEnc.AutoSize = true;
			this.gEnc.Location = new System.Drawing.Point(80, 76);
			this.gEnc.Margin = new System.Windows.Forms.Padding(3);
			this.gEnc.Name = "gEnc";
			this.gEnc.Size = new System.Drawing.Size(24, 13);
			this.gEnc.TabIndex = 7;
			this.gEnc.Text = "n/a";
			// 
			// gCh
			// 
			this.gCh.AutoSize = true;
			this.gCh.Location = new System.Drawing.Point(80, 57);
			this.gCh.Margin = new System.Windows.Forms.Padding(3);
			this.gCh.Name = "gCh";
			this.gCh.Size = new System.Drawing.Size(24, 13);
			this.gCh.TabIndex = 6;
			this.gCh.Text = "n/a";
			// 
			// gSize
			// 
			this.gSize.AutoSize = true;
			this.gSize.Location = new System.Drawing.Point(80, 38);
			this.gSize.Margin = new System.Windows.Forms.Padding(3);
			this.gSize.Name = "gSize";
			this.gSize.Size = new System.Drawing.Size(24, 13);
			this.gSize.TabIndex = 5;
			this.gSize.Text = "n/a";
			// 
			// gRate
			// 
			this.gRate.AutoSize = true;
			this.gRate.Location = new System.Drawing.Point(80, 19);
			this.gRate.Margin = new System.Windows.Forms.Padding(3);
			this.gRate.Name = "gRate";
			this.gRate.Size = new System.Drawing.Size(24, 13);
			this.gRate.TabIndex = 4;
			this.gRate.Text = "n/a";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 76);
			this.label6.Margin = new System.Windows.Forms.Padding(3);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(52, 13);
			this.label6.TabIndex = 3;
			this.label6.Text = "Encoding";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 57);
			this.label5.Margin = new System.Windows.Forms.Padding(3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(51, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "Channels";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 38);
			this.label4.Margin = new System.Windows.Forms.Padding(3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 13);
			this.label4.TabIndex = 1;
			this.label4.Text = "Sample Size";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 19);
			this.label2.Margin = new System.Windows.Forms.Padding(3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Sample Rate";
			// 
			// gTime
			// 
			this.gTime.Location = new System.Drawing.Point(110, 16);
			this.gTime.Name = "gTime";
			this.gTime.Size = new System.Drawing.Size(224, 75);
			this.gTime.TabIndex = 8;
			this.gTime.Text = "00:00";
			this.gTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 381);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(337, 130);
			this.label3.TabIndex = 4;
			this.label3.Text = resources.GetString("label3.Text");
			// 
			// gVu
			// 
			this.gVu.BackColor = System.Drawing.SystemColors.Highlight;
			this.gVu.Location = new System.Drawing.Point(12, 341);
			this.gVu.Name = "gVu";
			this.gVu.Size = new System.Drawing.Size(100, 12);
			this.gVu.TabIndex = 5;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(364, 525);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.gStart);
			this.Controls.Add(this.gText);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gVu);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SoundBottler v1.1 <someone@example>";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		double vu;
		System.Windows.Forms.Timer trec;
		int ticker;
		object locker;
		NAudio.Wave.IWaveIn waveIn;
		NAudio.Wave.WaveFileWriter writer;
		bool disposeOK;
	}
}
