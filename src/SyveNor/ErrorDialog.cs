/*
 * Shows one exception in a modal crash dialog and can build a plain-text error report for it. The
 * caller sets ExceptionInfo, which fills the message, source, target-site and stack boxes at once
 * and keeps the exception for later. It may also set AddtLinfo, and then shows the form. Load
 * fills the system-info box with runtime details. The send button rebuilds those details together
 * with the stored exception, the Utils OS data, the extra text and the whole log file into one
 * body for the MAPI popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SyveNor;
using Common_Globalization;

namespace SyveNor
{
	/// <summary>
	/// Crash dialog. Set ExceptionInfo before showing it, because both the boxes and the e-mail
	/// body read the stored exception.
	/// </summary>
	public class ErrorDialog : System.Windows.Forms.Form
	{
		#region Constructor
		public ErrorDialog()
		{
			// The designer sets English defaults. The translations below must run after this call,
			// or they would be overwritten.
			InitializeComponent();
			//Translate All Text
			this.Text = CommonGlobalization.Instance.Translate("Error Info");
			labelStackTrace.Text= CommonGlobalization.Instance.Translate("Stack Trace:");
			labelSystemInfo.Text= CommonGlobalization.Instance.Translate("System Info:");
			labelTargetSite.Text= CommonGlobalization.Instance.Translate("Target Site:");
			labelSource.Text= CommonGlobalization.Instance.Translate("Source:");
			labelErrorMessage.Text= CommonGlobalization.Instance.Translate("ErrorMessage:");

			labelSorry3.Text=CommonGlobalization.Instance.Translate("To help us diagnose and fix the problem, you can send us a crash report.");
			labelSorry2.Text=CommonGlobalization.Instance.Translate("Application had a problem and crashed.  You can try to continue working or restart the Application.");
			labelSorry1.Text=CommonGlobalization.Instance.Translate("We Are Sorry");
			
			buttonSendEmail.Text = CommonGlobalization.Instance.Translate("&Send Error Report");
			buttonCloseApplicatin.Text = CommonGlobalization.Instance.Translate("Clo&se Application");
			buttonContinue.Text=CommonGlobalization.Instance.Translate("&Continue");
		}

		#endregion		
		#region Fields

		/// <summary>
		/// Null until ExceptionInfo is set. The send handler reads it again, so clicking send
		/// before setting an exception throws at m_ex.Message.
		/// </summary>
		System.Exception m_ex;
		/// <summary>
		/// Starts as empty so the "More: " check and the Append call below add nothing when no
		/// extra info is given.
		/// </summary>
		string m_AddtlInfo ="";


		#region Designer Form Fields
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCloseApplicatin;
		private System.Windows.Forms.Button buttonContinue;

		private Panel panelButtons;
		private Button buttonSendEmail;
		private Panel panel3;
		private Panel panelFirstLabel;
		private Label labelSorry3;
		private Label labelSorry2;
		private Label labelSorry1;
		private RichTextBox richTextBoxStackTrace;
		private Panel panel2;
		private Label labelStackTrace;
		private RichTextBox richTextBoxSystemInfo;
		private Panel panelStackTraceLabel;
		private Label labelSystemInfo;
		private RichTextBox richTextBoxTargerSite;
		private Panel panel1;
		private Label labelTargetSite;
		private RichTextBox richTextBoxSource;
		private Panel panelSourceLabel;
		private Label labelSource;
		private RichTextBox richTextBoxErrorMessage;
		private Panel panelSecondLabel;
		private Label labelErrorMessage;
		#endregion
		#endregion
		
		#region Properties


		#region public string AddtLinfo

		/// <summary>
		/// Set when you want to include additional information in the email
		/// </summary>
		public string AddtLinfo
		{
			// Write-only: nothing here reads it back, and the value is used only when the report
			// body is built.
			set
			{
				m_AddtlInfo = value;
			}
		}

		#endregion
		
		#region public System.Exception ExceptionInfo

		/// <summary>
		/// Set the exception that this shows.
		/// </summary>
		public System.Exception ExceptionInfo
		{
			set
			{
				// The value must be a thrown exception, not null: Message, Source, TargetSite and
				// StackTrace are read directly, and TargetSite is dereferenced.
				m_ex = value;
				// All four boxes are written on every set, so setting a second exception replaces
				// everything the first one showed.
				richTextBoxErrorMessage.Text = m_ex.Message;
				richTextBoxSource.Text = m_ex.Source;
				richTextBoxTargerSite.Text = m_ex.TargetSite.ToString();	
				richTextBoxStackTrace.Text = m_ex.StackTrace;
			}
		}

		#endregion
		#endregion
		#region Event Handlers

		#region buttonCloseApplicatin_Click
		void buttonCloseApplicatin_Click(object sender, EventArgs e)
		{
			// Kill ends the process at once, so no FormClosing handlers, finally blocks or
			// unflushed writes run.
			System.Diagnostics.Process.GetCurrentProcess().Kill();
			System.Windows.Forms.Application.Exit();
		}

		#endregion
		#region buttonSendEmail_Click
		/// <summary>
		/// Builds the report in this order: product and environment, OS details, exception fields,
		/// runtime lines, extra info, then the whole log file.
		/// </summary>
		void buttonSendEmail_Click(object sender, EventArgs e)
		{
			MAPI mapiApplication=new MAPI();
			mapiApplication.AddRecipientTo("support@errorreports.example");
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			
			// ProductName and ProductVersion come from the entry assembly's attributes, so the
			// header names whatever program hosts this dialog.
			sb.AppendLine("Serious Error occurred in '"+System.Windows.Forms.Application.ProductName+"' v. "+System.Windows.Forms.Application.ProductVersion);
			sb.AppendLine("Current Culture: "+System.Windows.Forms.Application.CurrentCulture.EnglishName);
			sb.AppendLine("Application Data Folder: "+System.Windows.Forms.Application.LocalUserAppDataPath);
			sb.AppendLine("Executable Path: "+System.Windows.Forms.Application.ExecutablePath);
			
			
			// The OS lines come from Utils and the runtime lines further down come from
			// Environment, so the body carries both views of the platform.
			Utils.OSINFO OS=Utils.GetOperationgSystemInfo();
			sb.AppendLine("OS: "+OS.DescriptiveVersion.ToString());
			sb.AppendLine("IsWow64: "+OS.IsWow64.ToString());
			sb.AppendLine("IntPtrSize: "+OS.IntPtrSize.ToString());
			sb.AppendLine("Architecture: "+OS.Architecture.ToString());
			sb.AppendLine("Additional Info: "+OS.AddtlInfo.ToString());
			// AppendLine adds its own newline after the two given ones, and the next Append starts
			// with another "\n", which gives a four-line gap before the exception fields.
			sb.AppendLine("\n\n");
			
			sb.Append("\nError Message:\n");
			sb.Append(m_ex.Message);
			sb.Append("\nMessage Source:\n");
			sb.Append(m_ex.Source);
			sb.Append("\nTarget Site:\n");
			sb.Append(m_ex.TargetSite.ToString());
			sb.Append("\nStack Trace:\n");
			sb.Append(m_ex.StackTrace);
			sb.Append("\n\nSystem Version: ");
			sb.Append(RuntimeEnvironment.GetSystemVersion());
			sb.Append('\n');
			sb.Append("Platform: ");
			sb.Append(Environment.OSVersion.Platform.ToString());
			sb.Append('\n');
			sb.Append("Service Pack: ");
			sb.Append(Environment.OSVersion.ServicePack.ToString());
			sb.Append('\n');
			sb.Append("Platform Version: ");
			sb.Append(Environment.OSVersion.VersionString);
			sb.Append('\n');
			sb.Append("Version: ");
			// ToString(4) prints all four parts, major.minor.build.revision.
			sb.Append(Environment.Version.ToString(4));
			sb.Append('\n');
			// A null AddtLinfo passes this check, so the body gets "More: " followed by nothing.
			if(m_AddtlInfo!="")
			{
				sb.Append("More: ");
			}
			sb.Append(m_AddtlInfo);
			sb.Append('\n');
			//Add Log file if possible
			
			try
			{
				// These header lines are appended before the file is opened, so they stay in the
				// body even when reading fails.
				sb.AppendLine("Log File Name:"+LogServices.Log.LogPath);
				sb.AppendLine("LogFile:");
				
				// A missing or unreadable log path throws here, before any file line is added, and
				// the empty catch below swallows it.
				System.IO.TextReader reader=new System.IO.StreamReader(LogServices.Log.LogPath);
				string line=reader.ReadLine();
				// ReadLine returns null only at end of file, so an empty log adds nothing after
				// the "LogFile:" header. AppendLine writes Environment.NewLine, while the earlier
				// parts of the body use bare "\n".
				while(line!=null)
				{
					sb.AppendLine(line);
					line=reader.ReadLine();
				}
				// Any read failure skips this Close, and the empty catch still lets the mail open
				// with whatever lines were read.
				reader.Close();
			}
			catch
			{
			}

			// The subject is fixed. The whole body, log included, goes in one string, so its size
			// grows with the log file.
			mapiApplication.SendMailPopup("Serious Error", sb.ToString());
		}

		#endregion
		#region ErrorDialog_Load
		/// <summary>
		/// These five lines match the runtime block in the e-mail body, so change both together.
		/// </summary>
		void ErrorDialog_Load(object sender, EventArgs e)
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			sb.Append("System Version: ");
			sb.Append(RuntimeEnvironment.GetSystemVersion());
			sb.Append('\n');
			sb.Append("Platform: ");
			sb.Append(Environment.OSVersion.Platform.ToString());
			sb.Append('\n');
			sb.Append("Service Pack: ");
			sb.Append(Environment.OSVersion.ServicePack.ToString());
			sb.Append('\n');
			sb.Append("Platform Version: ");
			sb.Append(Environment.OSVersion.VersionString);
			sb.Append('\n');
			sb.Append("Version: ");
			sb.Append(Environment.Version.ToString(4));
			sb.Append('\n');
			
			// Built on Load rather than in the constructor, so the values are read when the form
			// is first shown.
			richTextBoxSystemInfo.Text=sb.ToString();
			Utils.SetIcon(this);
		}
		
		#endregion		
			
		#region panel3_Paint (Designer!)

		/// <summary>
		/// The designer subscribes this empty handler to panel3.Paint, so deleting it also means
		/// removing that subscription in InitializeComponent, or the build breaks.
		/// </summary>
		void panel3_Paint(object sender, PaintEventArgs e)
		{
			
		}
		#endregion
		#endregion

		#region Designer Code ........

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// disposing is true only on an explicit Dispose call. On that path the designer
			// container is released, and base.Dispose runs in both cases.
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region public InitializeComponent()
		/// <summary>
		/// WinForms docks children in reverse order of their Controls index. Because
		/// panelFirstLabel is added to panel3 last, it takes the top edge first, each label panel
		/// and box stacks below it, and richTextBoxStackTrace, added first with Fill, gets whatever
		/// height is left. Changing the Add order reorders the sections. ControlBox is false, so
		/// the form has no close box. Continue closes it with DialogResult.Cancel, and Close
		/// Application ends the process.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
			this.buttonCloseApplicatin = new System.Windows.Forms.Button();
			this.buttonContinue = new System.Windows.Forms.Button();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonSendEmail = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.richTextBoxStackTrace = new System.Windows.Forms.RichTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelStackTrace = new System.Windows.Forms.Label();
			this.richTextBoxSystemInfo = new System.Windows.Forms.RichTextBox();
			this.panelStackTraceLabel = new System.Windows.Forms.Panel();
			this.labelSystemInfo = new System.Windows.Forms.Label();
			this.richTextBoxTargerSite = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelTargetSite = new System.Windows.Forms.Label();
			this.richTextBoxSource = new System.Windows.Forms.RichTextBox();
			this.panelSourceLabel = new System.Windows.Forms.Panel();
			this.labelSource = new System.Windows.Forms.Label();
			this.richTextBoxErrorMessage = new System.Windows.Forms.RichTextBox();
			this.panelSecondLabel = new System.Windows.Forms.Panel();
			this.labelErrorMessage = new System.Windows.Forms.Label();
			this.panelFirstLabel = new System.Windows.Forms.Panel();
			this.labelSorry3 = new System.Windows.Forms.Label();
			this.labelSorry2 = new System.Windows.Forms.Label();
			this.labelSorry1 = new System.Windows.Forms.Label();
			this.panelButtons.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelStackTraceLabel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelSourceLabel.SuspendLayout();
			this.panelSecondLabel.SuspendLayout();
			this.panelFirstLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCloseApplicatin
			// 
			this.buttonCloseApplicatin.Location = new System.Drawing.Point(3, 13);
			this.buttonCloseApplicatin.Name = "buttonCloseApplicatin";
			this.buttonCloseApplicatin.Size = new System.Drawing.Size(130, 23);
			this.buttonCloseApplicatin.TabIndex = 0;
			this.buttonCloseApplicatin.Text = "Clo&se Application";
			this.buttonCloseApplicatin.UseVisualStyleBackColor = true;
			this.buttonCloseApplicatin.Click += new System.EventHandler(this.buttonCloseApplicatin_Click);
			// 
			// buttonContinue
			// 
			this.buttonContinue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonContinue.Location = new System.Drawing.Point(502, 13);
			this.buttonContinue.Name = "buttonContinue";
			this.buttonContinue.Size = new System.Drawing.Size(130, 23);
			this.buttonContinue.TabIndex = 2;
			this.buttonContinue.Text = "&Continue";
			this.buttonContinue.UseVisualStyleBackColor = true;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonSendEmail);
			this.panelButtons.Controls.Add(this.buttonCloseApplicatin);
			this.panelButtons.Controls.Add(this.buttonContinue);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(14, 449);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(632, 49);
			this.panelButtons.TabIndex = 5;
			// 
			// buttonSendEmail
			// 
			this.buttonSendEmail.Location = new System.Drawing.Point(280, 13);
			this.buttonSendEmail.Name = "buttonSendEmail";
			this.buttonSendEmail.Size = new System.Drawing.Size(130, 23);
			this.buttonSendEmail.TabIndex = 1;
			this.buttonSendEmail.Text = "&Send Error Report";
			this.buttonSendEmail.UseVisualStyleBackColor = true;
			this.buttonSendEmail.Click += new System.EventHandler(this.buttonSendEmail_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panel3.Controls.Add(this.richTextBoxStackTrace);
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Controls.Add(this.richTextBoxSystemInfo);
			this.panel3.Controls.Add(this.panelStackTraceLabel);
			this.panel3.Controls.Add(this.richTextBoxTargerSite);
			this.panel3.Controls.Add(this.panel1);
			this.panel3.Controls.Add(this.richTextBoxSource);
			this.panel3.Controls.Add(this.panelSourceLabel);
			this.panel3.Controls.Add(this.richTextBoxErrorMessage);
			this.panel3.Controls.Add(this.panelSecondLabel);
			this.panel3.Controls.Add(this.panelFirstLabel);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(14, 6);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(1);
			this.panel3.Size = new System.Drawing.Size(632, 439);
			this.panel3.TabIndex = 15;
			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
			// 
			// richTextBoxStackTrace
			// 
			this.richTextBoxStackTrace.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxStackTrace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBoxStackTrace.Location = new System.Drawing.Point(1, 337);
			this.richTextBoxStackTrace.Name = "richTextBoxStackTrace";
			this.richTextBoxStackTrace.Size = new System.Drawing.Size(630, 101);
			this.richTextBoxStackTrace.TabIndex = 17;
			this.richTextBoxStackTrace.Text = "";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panel2.Controls.Add(this.labelStackTrace);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(1, 314);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(3, 4, 0, 0);
			this.panel2.Size = new System.Drawing.Size(630, 23);
			this.panel2.TabIndex = 16;
			// 
			// labelStackTrace
			// 
			this.labelStackTrace.AutoSize = true;
			this.labelStackTrace.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelStackTrace.Location = new System.Drawing.Point(3, 4);
			this.labelStackTrace.Name = "labelStackTrace";
			this.labelStackTrace.Size = new System.Drawing.Size(69, 13);
			this.labelStackTrace.TabIndex = 0;
			this.labelStackTrace.Text = "Stack Trace:";
			// 
			// richTextBoxSystemInfo
			// 
			this.richTextBoxSystemInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxSystemInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.richTextBoxSystemInfo.Location = new System.Drawing.Point(1, 249);
			this.richTextBoxSystemInfo.Name = "richTextBoxSystemInfo";
			this.richTextBoxSystemInfo.Size = new System.Drawing.Size(630, 65);
			this.richTextBoxSystemInfo.TabIndex = 15;
			this.richTextBoxSystemInfo.Text = "";
			// 
			// panelStackTraceLabel
			// 
			this.panelStackTraceLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panelStackTraceLabel.Controls.Add(this.labelSystemInfo);
			this.panelStackTraceLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelStackTraceLabel.Location = new System.Drawing.Point(1, 225);
			this.panelStackTraceLabel.Name = "panelStackTraceLabel";
			this.panelStackTraceLabel.Padding = new System.Windows.Forms.Padding(3, 4, 0, 0);
			this.panelStackTraceLabel.Size = new System.Drawing.Size(630, 24);
			this.panelStackTraceLabel.TabIndex = 13;
			// 
			// labelSystemInfo
			// 
			this.labelSystemInfo.AutoSize = true;
			this.labelSystemInfo.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelSystemInfo.Location = new System.Drawing.Point(3, 4);
			this.labelSystemInfo.Name = "labelSystemInfo";
			this.labelSystemInfo.Size = new System.Drawing.Size(65, 13);
			this.labelSystemInfo.TabIndex = 0;
			this.labelSystemInfo.Text = "System Info:";
			// 
			// richTextBoxTargerSite
			// 
			this.richTextBoxTargerSite.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxTargerSite.Dock = System.Windows.Forms.DockStyle.Top;
			this.richTextBoxTargerSite.Location = new System.Drawing.Point(1, 197);
			this.richTextBoxTargerSite.Name = "richTextBoxTargerSite";
			this.richTextBoxTargerSite.Size = new System.Drawing.Size(630, 28);
			this.richTextBoxTargerSite.TabIndex = 12;
			this.richTextBoxTargerSite.Text = "";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panel1.Controls.Add(this.labelTargetSite);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(1, 175);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(3, 4, 0, 0);
			this.panel1.Size = new System.Drawing.Size(630, 22);
			this.panel1.TabIndex = 11;
			// 
			// labelTargetSite
			// 
			this.labelTargetSite.AutoSize = true;
			this.labelTargetSite.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelTargetSite.Location = new System.Drawing.Point(3, 4);
			this.labelTargetSite.Name = "labelTargetSite";
			this.labelTargetSite.Size = new System.Drawing.Size(62, 13);
			this.labelTargetSite.TabIndex = 0;
			this.labelTargetSite.Text = "Target Site:";
			// 
			// richTextBoxSource
			// 
			this.richTextBoxSource.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxSource.Dock = System.Windows.Forms.DockStyle.Top;
			this.richTextBoxSource.Location = new System.Drawing.Point(1, 147);
			this.richTextBoxSource.Name = "richTextBoxSource";
			this.richTextBoxSource.Size = new System.Drawing.Size(630, 28);
			this.richTextBoxSource.TabIndex = 10;
			this.richTextBoxSource.Text = "";
			// 
			// panelSourceLabel
			// 
			this.panelSourceLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panelSourceLabel.Controls.Add(this.labelSource);
			this.panelSourceLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSourceLabel.Location = new System.Drawing.Point(1, 125);
			this.panelSourceLabel.Name = "panelSourceLabel";
			this.panelSourceLabel.Padding = new System.Windows.Forms.Padding(3, 4, 0, 0);
			this.panelSourceLabel.Size = new System.Drawing.Size(630, 22);
			this.panelSourceLabel.TabIndex = 9;
			// 
			// labelSource
			// 
			this.labelSource.AutoSize = true;
			this.labelSource.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelSource.Location = new System.Drawing.Point(3, 4);
			this.labelSource.Name = "labelSource";
			this.labelSource.Size = new System.Drawing.Size(44, 13);
			this.labelSource.TabIndex = 0;
			this.labelSource.Text = "Source:";
			// 
			// richTextBoxErrorMessage
			// 
			this.richTextBoxErrorMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxErrorMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.richTextBoxErrorMessage.Location = new System.Drawing.Point(1, 97);
			this.richTextBoxErrorMessage.Name = "richTextBoxErrorMessage";
			this.richTextBoxErrorMessage.Size = new System.Drawing.Size(630, 28);
			this.richTextBoxErrorMessage.TabIndex = 8;
			this.richTextBoxErrorMessage.Text = "";
			// 
			// panelSecondLabel
			// 
			this.panelSecondLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panelSecondLabel.Controls.Add(this.labelErrorMessage);
			this.panelSecondLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSecondLabel.Location = new System.Drawing.Point(1, 75);
			this.panelSecondLabel.Name = "panelSecondLabel";
			this.panelSecondLabel.Padding = new System.Windows.Forms.Padding(3, 6, 2, 2);
			this.panelSecondLabel.Size = new System.Drawing.Size(630, 22);
			this.panelSecondLabel.TabIndex = 7;
			// 
			// labelErrorMessage
			// 
			this.labelErrorMessage.AutoSize = true;
			this.labelErrorMessage.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelErrorMessage.Location = new System.Drawing.Point(3, 6);
			this.labelErrorMessage.Margin = new System.Windows.Forms.Padding(3);
			this.labelErrorMessage.Name = "labelErrorMessage";
			this.labelErrorMessage.Size = new System.Drawing.Size(75, 13);
			this.labelErrorMessage.TabIndex = 0;
			this.labelErrorMessage.Text = "ErrorMessage:";
			// 
			// panelFirstLabel
			// 
			this.panelFirstLabel.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panelFirstLabel.Controls.Add(this.labelSorry3);
			this.panelFirstLabel.Controls.Add(this.labelSorry2);
			this.panelFirstLabel.Controls.Add(this.labelSorry1);
			this.panelFirstLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFirstLabel.Location = new System.Drawing.Point(1, 1);
			this.panelFirstLabel.Name = "panelFirstLabel";
			this.panelFirstLabel.Size = new System.Drawing.Size(630, 74);
			this.panelFirstLabel.TabIndex = 5;
			// 
			// labelSorry3
			// 
			this.labelSorry3.Location = new System.Drawing.Point(17, 44);
			this.labelSorry3.Name = "labelSorry3";
			this.labelSorry3.Size = new System.Drawing.Size(426, 23);
			this.labelSorry3.TabIndex = 3;
			this.labelSorry3.Text = "To help us diagnose and fix the problem, you can send us a crash report.";
			// 
			// labelSorry2
			// 
			this.labelSorry2.Location = new System.Drawing.Point(17, 21);
			this.labelSorry2.Name = "labelSorry2";
			this.labelSorry2.Size = new System.Drawing.Size(476, 23);
			this.labelSorry2.TabIndex = 2;
			this.labelSorry2.Text = "Application had a problem and crashed.  You can try to continue working or resta" +
    "rt the Application.";
			// 
			// labelSorry1
			// 
			this.labelSorry1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSorry1.Location = new System.Drawing.Point(3, 0);
			this.labelSorry1.Name = "labelSorry1";
			this.labelSorry1.Size = new System.Drawing.Size(205, 23);
			this.labelSorry1.TabIndex = 1;
			this.labelSorry1.Text = "We Are Sorry ";
			// 
			// ErrorDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(660, 498);
			this.ControlBox = false;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panelButtons);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ErrorDialog";
			this.Padding = new System.Windows.Forms.Padding(14, 6, 14, 0);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Error Info";
			this.Load += new System.EventHandler(this.ErrorDialog_Load);
			this.panelButtons.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panelStackTraceLabel.ResumeLayout(false);
			this.panelStackTraceLabel.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelSourceLabel.ResumeLayout(false);
			this.panelSourceLabel.PerformLayout();
			this.panelSecondLabel.ResumeLayout(false);
			this.panelSecondLabel.PerformLayout();
			this.panelFirstLabel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
