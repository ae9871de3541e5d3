using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace HAL9000
{
        public class FormAbout : Form
        {

                private Label labelDisclaimerLine1;
                private Label labelDisclaimerLine2;
                private PictureBox pictureBoxLogo;
                private Label labelUrl;
                private Button buttonOk;

                public FormAbout()
                {
                        InitializeComponent();
                }

                protected override void Dispose(bool disposing)
                {
                        base.Dispose(disposing);
                }

                private void InitializeComponent()
                {
                        ResourceManager manager = new ResourceManager(typeof(FormAbout));

                        this.labelDisclaimerLine1 = new Label();
                        this.labelDisclaimerLine2 = new Label();
                        this.buttonOk = new Button();
                        this.pictureBoxLogo = new PictureBox();
                        this.labelUrl = new Label();
                        

                        // labelDisclaimerLine1
                        this.labelDisclaimerLine1.Location = new Point(0,144);
                        this.labelDisclaimerLine1.Size = new Size(232,20);
                        this.labelDisclaimerLine1.Text = "This application is Freeware.";
                        this.labelDisclaimerLine1.TextAlign = ContentAlignment.TopCenter;

                        // labelDisclaimerLine2
                        this.labelDisclaimerLine2.Location = new Point(0,168);
                        this.labelDisclaimerLine2.Size = new Size(232,20);
                        this.labelDisclaimerLine2.Text = "Distribute Freely.";
                        this.labelDisclaimerLine2.TextAlign = ContentAlignment.TopCenter;

                        // buttonOk
                        this.buttonOk.Location = new Point(80,224);
                        this.buttonOk.Text = "ok";
                        this.buttonOk.Click += new EventHandler(buttonOk_Click);

                        // pictureBoxLogo
                        this.pictureBoxLogo.Image = (Image)manager.GetObject("pictureBoxLogo.Image");
                        this.pictureBoxLogo.Location = new Point(56,8);
                        this.pictureBoxLogo.Size = new System.Drawing.Size(120,42);
                        this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.CenterImage;

                        // labelUrl
                        this.labelUrl.Font = new Font("Tahoma", 9, FontStyle.Underline);
                        this.labelUrl.ForeColor = Color.Blue;
                        this.labelUrl.Location = new Point(0, 56);
                        this.labelUrl.Size = new Size(232,20);
                        this.labelUrl.Text = "http://www.maker.example/";
                        this.labelUrl.TextAlign = ContentAlignment.TopCenter;

                        // FormAbout
                        this.FormBorderStyle = FormBorderStyle.FixedDialog;
                        this.ClientSize = new System.Drawing.Size(234,262);
                        this.Controls.Add(this.labelUrl);
                        this.Controls.Add(this.pictureBoxLogo);
                        this.Controls.Add(this.buttonOk);
                        this.Controls.Add(this.labelDisclaimerLine2);
                        this.Controls.Add(this.labelDisclaimerLine1);
                        this.MaximizeBox = false;
                        this.MinimizeBox = false;
                        this.Text = "About HAL9000...";
                        this.Load += new EventHandler(FormAbout_Load);
                }

                private void buttonOk_Click(object sender, EventArgs e)
                {
                        this.Close();
                }

                private void FormAbout_Load(object sender, EventArgs e)
                {
                        resizeControls();
                }

                private void resizeControls()
                {
                        // horizontal centering
                        this.pictureBoxLogo.Left = ( this.ClientSize.Width - this.pictureBoxLogo.Width ) / 2;
                        this.labelUrl.Width = this.ClientSize.Width;
                        this.labelDisclaimerLine1.Width = this.ClientSize.Width;
                        this.labelDisclaimerLine2.Width = this.ClientSize.Width;
                        this.buttonOk.Left = ( this.ClientSize.Width - this.buttonOk.Width ) / 2;

                        // place the button near the bottom
                        this.buttonOk.Top = this.ClientSize.Height - this.buttonOk.Height - 15;
                }

        }
}
