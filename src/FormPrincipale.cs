/*
 * Installs a desktop shortcut for connecting to the ASP Cloud servers. Clicking Installa writes an
 * icon and an RDP connection file, both taken from embedded resources, into a folder under the
 * user's application data. It then writes a .url file on the desktop that opens the RDP file and
 * shows that icon. Esci, or the Escape key, closes the window.
 */
namespace velrarex.common.AspCloudInstaller
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
   
    public class FormPrincipale : Form
    {
        private IContainer components;
        private Button btnInstalla;
        private Label label1;
        private Button btnEsci;
        private PictureBox pictureBox1;
        private Label lblCompletato;
        private Label lblVersione;

        public FormPrincipale()
        {
            InitializeComponent();
            // lblVersione is created inside InitializeComponent, so it can only be set after that
            // call.
            lblVersione.Text = "Versione: " + Application.ProductVersion;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPrincipale));
            this.btnInstalla = new Button();
            this.label1 = new Label();
            this.btnEsci = new Button();
            this.pictureBox1 = new PictureBox();
            this.lblCompletato = new Label();
            this.lblVersione = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // btnInstalla
            // 
            this.btnInstalla.BackColor = Color.WhiteSmoke;
            this.btnInstalla.FlatStyle = FlatStyle.Popup;
            this.btnInstalla.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnInstalla.Location = new Point(12, 100);
            this.btnInstalla.Name = "btnInstalla";
            this.btnInstalla.Size = new Size(116, 25);
            this.btnInstalla.TabIndex = 0;
            this.btnInstalla.Text = "&Installa";
            this.btnInstalla.UseVisualStyleBackColor = false;
            this.btnInstalla.Click += new EventHandler(this.btnInstalla_Click);
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(71, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(226, 45);
            this.label1.TabIndex = 1;
            this.label1.Text = "Installazione del client per il collegamento ai server ASP Cloud";
            // 
            // btnEsci
            // 
            this.btnEsci.BackColor = Color.WhiteSmoke;
            this.btnEsci.DialogResult = DialogResult.Cancel;
            this.btnEsci.FlatStyle = FlatStyle.Popup;
            this.btnEsci.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnEsci.Location = new Point(239, 100);
            this.btnEsci.Name = "btnEsci";
            this.btnEsci.Size = new Size(58, 25);
            this.btnEsci.TabIndex = 2;
            this.btnEsci.Text = "&Esci";
            this.btnEsci.UseVisualStyleBackColor = false;
            this.btnEsci.Click += new EventHandler(this.btnEsci_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = AspCloudInstaller.Properties.Resources.ASPCloud;
            this.pictureBox1.Location = new Point(12, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(100, 50);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // lblCompletato
            // 
            this.lblCompletato.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCompletato.Location = new Point(12, 71);
            this.lblCompletato.Name = "lblCompletato";
            this.lblCompletato.Size = new Size(299, 25);
            this.lblCompletato.TabIndex = 4;
            this.lblCompletato.Text = "Installazione completata con successo!";
            this.lblCompletato.Visible = false;
            // 
            // lblVersione
            // 
            this.lblVersione.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblVersione.AutoSize = true;
            this.lblVersione.Location = new Point(71, 47);
            this.lblVersione.Name = "lblVersione";
            this.lblVersione.Size = new Size(54, 13);
            this.lblVersione.TabIndex = 14;
            this.lblVersione.Text = "Versione: ";
            // 
            // FormPrincipale
            // 
            this.AcceptButton = this.btnInstalla;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.btnEsci;
            this.ClientSize = new Size(311, 138);
            this.ControlBox = false;
            this.Controls.Add(this.lblVersione);
            this.Controls.Add(this.lblCompletato);
            this.Controls.Add(this.btnEsci);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnInstalla);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "FormPrincipale";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Velrarex - ASP Cloud Installer";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
      
        //crea un oggetto ASP Cloud e il relativo file RDP

        private void btnInstalla_Click(object sender, EventArgs e)
        {
            try
            {
                string desktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                string applicationFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Velrarex\\ASPCloud";
                // The folder must exist before the FileStreams below can create files in it.
                if (!Directory.Exists(applicationFolder))
                {
                    Directory.CreateDirectory(applicationFolder);
                }
                // FileMode.Create overwrites an existing file, so running the install again
                // replaces both files.
                using (FileStream target = new FileStream(applicationFolder + "\\ASPCloud.ico", FileMode.Create))
                {
                    AspCloudInstaller.Properties.Resources.ASPCloudIcon.Save(target);
                }
                {
                    byte[] bytes = AspCloudInstaller.Properties.Resources.ASP_Cloud;
                    using (FileStream tempStream = new FileStream(applicationFolder + "\\ASP Cloud.rdp", FileMode.Create))
                    {
                        tempStream.Write(bytes, 0, bytes.Length);
                        tempStream.Flush();
                    }

                    //creo lo shortcut per il desktop
                    using (StreamWriter outfile = new StreamWriter(desktopFolder + "\\ASP Cloud Velrarex.url"))
                    {
                        outfile.WriteLine("[InternetShortcut]");
                        outfile.WriteLine("URL=file:///" + applicationFolder + "\\ASP Cloud.rdp");
                        outfile.WriteLine("IconIndex=0");
                        outfile.WriteLine("IconFile=" + applicationFolder + "\\ASPCloud.ico");
                        outfile.Flush();
                    }
                    // Only runs if every write succeeded; Installa is hidden and focus moves to
                    // Esci, leaving exit as the only action.
                    lblCompletato.Visible = true;
                    btnInstalla.Visible = false;
                    this.btnEsci.Select();
                }
            }
            catch (Exception ex)
            {
                // A failure stops the remaining steps, but files already written stay on disk.
                MessageBox.Show(this, "Errore interno! (" + ex.Message + ")", "Velrarex - ASP Cloud", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        //chiude la finestra facendo uscire da setup
        private void btnEsci_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
