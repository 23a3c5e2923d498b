using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Messaging;

namespace MessagingSample
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set in the constructor and read by Form1_Load; Load fires only after construction has
		/// finished, so the field is set by then.
		/// </summary>
		private Microsoft.Web.Services2.Addressing.EndpointReference requestEndpoint=null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            requestEndpoint=new Microsoft.Web.Services2.Addressing.EndpointReference(new Uri ("soap.tcp://localhost/request"));
			// SoapReceivers dispatches messages arriving at this endpoint to a MathService, which
			// picks the method by the message action.
			SoapReceivers.Add(requestEndpoint,typeof(MathService));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(376, 23);
			this.label1.TabIndex = 0;
            this.AllowDrop = true;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(408, 62);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "Tcp Service";
			this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Shows the registered URI by reading it back from the endpoint's Address, so the
			// label always matches the address that was registered.
			label1.Text=string.Format("Receiving on... {0}",requestEndpoint.Address.Value);
		}
	}
}
