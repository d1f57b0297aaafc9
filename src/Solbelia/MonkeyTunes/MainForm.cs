/*
 * A small window that drives the add-in by hand: two buttons register or unregister the running
 * assembly with COM, one creates a MonkeyTunesServer bound to a SongsDB.SDBApplication COM object
 * and starts it, and one starts a DACPPairingClient. Only one pairing client is held at a time,
 * and closing the form stops it through CleanupResources. GetPassCode exposes whatever is typed in
 * the code box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using log4net;
using Solbelia.DACP;

namespace Solbelia.MonkeyTunes
{
	/// <summary>
	/// The main application and tray menu forms.
	/// </summary>
    public class MainForm : Form
	{
	    private static readonly ILog LOG = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

	    /// <summary>
	    /// Stays null until the pairing button is first clicked, so CleanupResources checks it
	    /// before stopping.
	    /// </summary>
	    protected DACPPairingClient client;
	    /// <summary>
	    /// Replaced by a new instance on each click of Start MonkeyTunes.
	    /// </summary>
	    protected MonkeyTunesServer server;
	    
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnPair;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Button btnStartPairingClient;
		private System.Windows.Forms.Button btnStartMM;
		private System.Windows.Forms.Button btnUnregister;
		private System.Windows.Forms.Button btnRegister;

		/// <summary>
		/// Initializes a new instance of the MainForm class.
		/// </summary>
		/// <param name="args">the console arguments</param>
		public MainForm(string[] args)
		{
		    client = null;
		    server = null;
		    components = null;
            LOG.Info("Starting MainForm using Command Line Args");
			InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the MainForm class.
        /// </summary>
        public MainForm()
        {
		    client = null;
		    server = null;
		    components = null;
            LOG.Info("Starting MainForm with no Arguments");
			InitializeComponent();
        }

		/// <summary>
		/// Returns the box text exactly as typed, with no trimming or checks; an empty box gives an
		/// empty string.
		/// </summary>
		public string GetPassCode()
		{
			return txtCode.Text;
		}

		/// <summary>
		/// Start cleaning up resources.
		/// </summary>
		protected void CleanupResources()
		{
            if (client != null)
            {
                client.Stop();
            }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">dispose of resources or not</param>
		protected override void Dispose(bool disposing)
		{
			// Components are disposed only on an explicit Dispose, not from a finalizer; the base
			// call runs in both cases.
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnRegister = new System.Windows.Forms.Button();
			this.btnUnregister = new System.Windows.Forms.Button();
			this.btnStartMM = new System.Windows.Forms.Button();
			this.btnStartPairingClient = new System.Windows.Forms.Button();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.btnPair = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(12, 12);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(96, 23);
			this.btnRegister.TabIndex = 0;
			this.btnRegister.Text = "Register iTunes";
			this.btnRegister.UseVisualStyleBackColor = true;
			this.btnRegister.Click += new System.EventHandler(this.BtnRegisterClick);
			// 
			// btnUnregister
			// 
			this.btnUnregister.Location = new System.Drawing.Point(114, 12);
			this.btnUnregister.Name = "btnUnregister";
			this.btnUnregister.Size = new System.Drawing.Size(97, 23);
			this.btnUnregister.TabIndex = 1;
			this.btnUnregister.Text = "UnRegister iTunes";
			this.btnUnregister.UseVisualStyleBackColor = true;
			this.btnUnregister.Click += new System.EventHandler(this.BtnUnregisterClick);
			// 
			// btnStartMM
			// 
			this.btnStartMM.Location = new System.Drawing.Point(12, 41);
			this.btnStartMM.Name = "btnStartMM";
			this.btnStartMM.Size = new System.Drawing.Size(96, 23);
			this.btnStartMM.TabIndex = 2;
			this.btnStartMM.Text = "Start MonkeyTunes";
			this.btnStartMM.UseVisualStyleBackColor = true;
			this.btnStartMM.Click += new System.EventHandler(this.BtnStartMMClick);
			// 
			// btnStartPairingClient
			// 
			this.btnStartPairingClient.Location = new System.Drawing.Point(114, 41);
			this.btnStartPairingClient.Name = "btnStartPairingClient";
			this.btnStartPairingClient.Size = new System.Drawing.Size(97, 23);
			this.btnStartPairingClient.TabIndex = 3;
			this.btnStartPairingClient.Text = "Start Pairing Client";
			this.btnStartPairingClient.UseVisualStyleBackColor = true;
			this.btnStartPairingClient.Click += new System.EventHandler(this.BtnStartPairingClientClick);
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(13, 95);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(100, 20);
			this.txtCode.TabIndex = 4;
			// 
			// btnPair
			// 
			this.btnPair.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnPair.Location = new System.Drawing.Point(119, 92);
			this.btnPair.Name = "btnPair";
			this.btnPair.Size = new System.Drawing.Size(75, 23);
			this.btnPair.TabIndex = 5;
			this.btnPair.Text = "Pair";
			this.btnPair.UseVisualStyleBackColor = true;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(388, 168);
			this.Controls.Add(this.btnPair);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.btnStartPairingClient);
			this.Controls.Add(this.btnStartMM);
			this.Controls.Add(this.btnUnregister);
			this.Controls.Add(this.btnRegister);
			this.Name = "MainForm";
			this.Text = "MonkeyTunes";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFormFormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		
		#endregion

		/// <summary>
		/// Runs once the form has closed, stopping the pairing client if one was started.
		/// </summary>
		private void MainFormFormClosed(object sender, FormClosedEventArgs e)
		{
			CleanupResources();
		}

		void BtnRegisterClick(object sender, EventArgs e)
		{
		    System.Runtime.InteropServices.RegistrationServices regAsm = new System.Runtime.InteropServices.RegistrationServices();
		    string name = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
		    // SetCodeBase records the assembly's file location in the COM registration, so COM
		    // clients can load it from where it sits.
		    regAsm.RegisterAssembly(System.Reflection.Assembly.GetExecutingAssembly(),
		                            System.Runtime.InteropServices.AssemblyRegistrationFlags.SetCodeBase);
		    MessageBox.Show("COM Registration is SUCCESS. Please start " + name +" after restarting iTunes.", name);
		}
		
		void BtnUnregisterClick(object sender, EventArgs e)
		{
		    System.Runtime.InteropServices.RegistrationServices regAsm = new System.Runtime.InteropServices.RegistrationServices();
		    string name = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
		    // Removes the COM registration entries for the same running assembly.
		    regAsm.UnregisterAssembly(System.Reflection.Assembly.GetExecutingAssembly());
		    MessageBox.Show("COM Un-Registration is SUCCESS. Now you must restart iTunes and uninstall " + name +".", name);
		}

        void BtnStartMMClick(object sender, EventArgs e)
        {
            // the running player, by its COM name
            server = new MonkeyTunesServer();
            // Late-bound creation by ProgID; the object is cast to the SongsDB interop type and
            // set on the server before OnStartup is called.
            server.MediaMonkey = (SongsDB.SDBApplication) Microsoft.VisualBasic.Interaction.CreateObject("SongsDB.SDBApplication");
            server.OnStartup();
        }
		
		void BtnStartPairingClientClick(object sender, EventArgs e)
		{
		    // Each click stops the client started before and replaces it with a new one; close
		    // stops whichever client the field then holds.
		    CleanupResources();
		    // The name string is passed to the pairing client, which is started at once after
		    // construction.
		    client = new DACPPairingClient("MonkeyTunes");
		    client.Start();
		}
	}
}
