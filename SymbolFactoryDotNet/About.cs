/*
 * Shows an about dialog. On Load it reads a config file from ConfigPath or the application's
 * startup folder. It fills the version boxes from the file version info of the assembly holding
 * StandardControl and from this assembly's own version, and it sets each text label from a config
 * item or a built-in default. The preview panel draws a symbol on each paint, and OK ends the
 * dialog with DialogResult.OK.
 */
namespace SymbolFactoryDotNet
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal class About : Form
    {
        private Panel panelPreview;
        private Button buttonOK;
        private Panel panel1;
        private TextBox textVersion;
        private TextBox textProductName;
        private Label Line1Label;
        private Label CopyrightLabel;
        private Label Line2Label;
        private Label Line3Label;
        private Label Line4Label;
        private Label Line5Label;
        private Label Line6Label;
        private Label Line7Label;
        private Label Line8Label;
        private Label Line9Label;
        private Label CopyrightLabel1;
        private string configPath;
        private SymbolConfig config = null;
        private System.ComponentModel.Container components = null; 
        private TextBox textBoxAssemblyVersion;

        public About()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Write-only, and it takes a folder, not a file: GetConfig appends
        /// "\SymbolFactoryDotNet.Config". Null or empty falls back to the startup folder. The value
        /// is only read during Load, so it must be set before the form is shown.
        /// </summary>
        public string ConfigPath
        {
            set
            {
                this.configPath = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(About));
            this.panelPreview = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxAssemblyVersion = new System.Windows.Forms.TextBox();
            this.textVersion = new System.Windows.Forms.TextBox();
            this.textProductName = new System.Windows.Forms.TextBox();
            this.Line1Label = new System.Windows.Forms.Label();
            this.Line2Label = new System.Windows.Forms.Label();
            this.Line3Label = new System.Windows.Forms.Label();
            this.Line4Label = new System.Windows.Forms.Label();
            this.Line5Label = new System.Windows.Forms.Label();
            this.Line6Label = new System.Windows.Forms.Label();
            this.Line7Label = new System.Windows.Forms.Label();
            this.CopyrightLabel = new System.Windows.Forms.Label();
            this.Line8Label = new System.Windows.Forms.Label();
            this.Line9Label = new System.Windows.Forms.Label();
            this.CopyrightLabel1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreview.Location = new System.Drawing.Point(16, 8);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(120, 120);
            this.panelPreview.TabIndex = 0;
            this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
            this.buttonOK.Location = new System.Drawing.Point(285, 282);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOk_Click);
            this.panel1.Controls.Add(this.textBoxAssemblyVersion);
            this.panel1.Controls.Add(this.textVersion);
            this.panel1.Controls.Add(this.textProductName);
            this.panel1.Location = new System.Drawing.Point(161, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(320, 72);
            this.panel1.TabIndex = 2;
            this.textBoxAssemblyVersion.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxAssemblyVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxAssemblyVersion.Location = new System.Drawing.Point(16, 48);
            this.textBoxAssemblyVersion.Name = "textBoxAssemblyVersion";
            this.textBoxAssemblyVersion.ReadOnly = true;
            this.textBoxAssemblyVersion.Size = new System.Drawing.Size(288, 13);
            this.textBoxAssemblyVersion.TabIndex = 3;
            this.textBoxAssemblyVersion.Text = "";
            this.textBoxAssemblyVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textVersion.BackColor = System.Drawing.SystemColors.Control;
            this.textVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textVersion.Location = new System.Drawing.Point(15, 30);
            this.textVersion.Name = "textVersion";
            this.textVersion.ReadOnly = true;
            this.textVersion.Size = new System.Drawing.Size(288, 13);
            this.textVersion.TabIndex = 2;
            this.textVersion.Text = "";
            this.textVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textProductName.BackColor = System.Drawing.SystemColors.Control;
            this.textProductName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textProductName.Location = new System.Drawing.Point(16, 12);
            this.textProductName.Name = "textProductName";
            this.textProductName.ReadOnly = true;
            this.textProductName.Size = new System.Drawing.Size(288, 13);
            this.textProductName.TabIndex = 1;
            this.textProductName.Text = "";
            this.textProductName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Line1Label.Location = new System.Drawing.Point(161, 81);
            this.Line1Label.Name = "Line1Label";
            this.Line1Label.Size = new System.Drawing.Size(327, 16);
            this.Line1Label.TabIndex = 3;
            this.Line1Label.Text = "Line1";
            this.Line1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Line2Label.Location = new System.Drawing.Point(161, 99);
            this.Line2Label.Name = "Line2Label";
            this.Line2Label.Size = new System.Drawing.Size(327, 16);
            this.Line2Label.TabIndex = 4;
            this.Line2Label.Text = "Line2";
            this.Line2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Line3Label.Location = new System.Drawing.Point(161, 117);
            this.Line3Label.Name = "Line3Label";
            this.Line3Label.Size = new System.Drawing.Size(327, 16);
            this.Line3Label.TabIndex = 5;
            this.Line3Label.Text = "Line3";
            this.Line3Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Line4Label.Location = new System.Drawing.Point(161, 135);
            this.Line4Label.Name = "Line4Label";
            this.Line4Label.Size = new System.Drawing.Size(327, 16);
            this.Line4Label.TabIndex = 6;
            this.Line4Label.Text = "Line4";
            this.Line4Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Line5Label.Location = new System.Drawing.Point(161, 152);
            this.Line5Label.Name = "Line5Label";
            this.Line5Label.Size = new System.Drawing.Size(327, 16);
            this.Line5Label.TabIndex = 7;
            this.Line5Label.Text = "Line5";
            this.Line5Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Line6Label.Location = new System.Drawing.Point(161, 168);
            this.Line6Label.Name = "Line6Label";
            this.Line6Label.Size = new System.Drawing.Size(327, 16);
            this.Line6Label.TabIndex = 8;
            this.Line6Label.Text = "Line6";
            this.Line6Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Line7Label.Location = new System.Drawing.Point(161, 184);
            this.Line7Label.Name = "Line7Label";
            this.Line7Label.Size = new System.Drawing.Size(327, 16);
            this.Line7Label.TabIndex = 9;
            this.Line7Label.Text = "Line7";
            this.Line7Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CopyrightLabel.Location = new System.Drawing.Point(161, 243);
            this.CopyrightLabel.Name = "CopyrightLabel";
            this.CopyrightLabel.Size = new System.Drawing.Size(327, 14);
            this.CopyrightLabel.TabIndex = 10;
            this.CopyrightLabel.Text = "CopyrightLabel";
            this.CopyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Line8Label.Location = new System.Drawing.Point(161, 199);
            this.Line8Label.Name = "Line8Label";
            this.Line8Label.Size = new System.Drawing.Size(327, 16);
            this.Line8Label.TabIndex = 11;
            this.Line8Label.Text = "Line8";
            this.Line8Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Line9Label.Location = new System.Drawing.Point(161, 216);
            this.Line9Label.Name = "Line9Label";
            this.Line9Label.Size = new System.Drawing.Size(327, 16);
            this.Line9Label.TabIndex = 12;
            this.Line9Label.Text = "Line9";
            this.Line9Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CopyrightLabel1.Location = new System.Drawing.Point(152, 257);
            this.CopyrightLabel1.Name = "CopyrightLabel1";
            this.CopyrightLabel1.Size = new System.Drawing.Size(352, 14);
            this.CopyrightLabel1.TabIndex = 13;
            this.CopyrightLabel1.Text = "CopyrightLabel1";
            this.CopyrightLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(520, 310);
            this.Controls.Add(this.CopyrightLabel1);
            this.Controls.Add(this.Line9Label);
            this.Controls.Add(this.Line8Label);
            this.Controls.Add(this.CopyrightLabel);
            this.Controls.Add(this.Line7Label);
            this.Controls.Add(this.Line6Label);
            this.Controls.Add(this.Line5Label);
            this.Controls.Add(this.Line4Label);
            this.Controls.Add(this.Line3Label);
            this.Controls.Add(this.Line2Label);
            this.Controls.Add(this.Line1Label);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panelPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.Text = "About Symbol Factory .NET";
            this.Load += new System.EventHandler(this.About_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// GetConfig must run before any SetLineLabel call, because SetLineLabel reads this.config.
        /// If GetConfig ran later, every label would show its default text.
        /// </summary>
        private void About_Load(object sender, System.EventArgs e)
        {
            this.GetConfig();
            // Type.GetType with a namespace-qualified name but no assembly name searches only the
            // calling assembly and mscorlib, so StandardControl must be found there for
            // type.Assembly to be reached.
            Type type = Type.GetType("SymbolFactoryDotNet.StandardControl");
            System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(type.Assembly.Location);
            this.textProductName.Text = info.FileDescription;
            this.textVersion.Text = "Version " + info.FileVersion;
            // This shows the assembly version of the assembly containing About, which can differ
            // from the file version shown above it.
            this.textBoxAssemblyVersion.Text = "Assembly " + System.Reflection.Assembly.GetAssembly(this.GetType()).GetName().Version.ToString();
            this.SetLineLabel(this.Line1Label, "Line1", "Example Controls Inc.");
            this.SetLineLabel(this.Line2Label, "Line2", " ");
            this.SetLineLabel(this.Line3Label, "Line3", "100 Example Street, Exampletown, EX 00000, USA");
            this.SetLineLabel(this.Line4Label, "Line4", "Support: support@vendor.example");
            this.SetLineLabel(this.Line5Label, "Line5", "Sales: sales@vendor.example");
            this.SetLineLabel(this.Line6Label, "Line6", "www.vendor.example");
            this.SetLineLabel(this.Line7Label, "Line7", "Phone: (555) 010-0000   Fax: (555) 010-0001  ");
            this.SetLineLabel(this.Line8Label, "Line8", " ");
            this.SetLineLabel(this.Line9Label, "Line9", " ");
            this.SetLineLabel(this.CopyrightLabel, "AboutCopyRight", " Copyright ?Example Controls, Inc. 2007-2008.");
            this.SetLineLabel(this.CopyrightLabel1, "AboutCopyRight1", "Using technology and artwork licensed from Partner Graphics Corp.");
        }

        /// <summary>
        /// If the read throws, config stays null, so every label gets its default. Debug.Assert
        /// only reports the message in debug builds.
        /// </summary>
        private void GetConfig()
        {
            string filePath = this.configPath;

            if (string.IsNullOrEmpty(filePath))
                filePath = System.Windows.Forms.Application.StartupPath;

            filePath = filePath + "\\SymbolFactoryDotNet.Config";

            try
            {
                this.config = SymbolConfig.ReadConfig(filePath);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Debug.Assert(false, exception.Message);
            }
        }

        /// <summary>
        /// If any argument is null, the label keeps its designer text, such as "Line1". When a
        /// config is loaded, only a null item value keeps the default, so a non-null value from the
        /// config, even an empty one, replaces it.
        /// </summary>
        private void SetLineLabel(Label label, string itemName, string defaultText)
        {
            if ((label != null) && (defaultText != null) && (itemName != null))
            {
                if (this.config == null)
                {
                    label.Text = defaultText;
                }
                else
                {
                    string text = defaultText;
                    string itemValue = this.config.GetItemValue(itemName);

                    if (itemValue != null)
                        text = itemValue;

                    label.Text = text;
                }
            }
        }

        private void panelPreview_Paint(object sender, PaintEventArgs e)
        {
            // A new ActiveSymbol is built on every paint, with EnableDefaultXamlFile turned on
            // before Draw, and it is drawn into the panel's full client rectangle.
            SymbolFactoryNetEngine.ActiveSymbol activeSymbol = new SymbolFactoryNetEngine.ActiveSymbol();
            activeSymbol.EnableDefaultXamlFile = true;
            System.Drawing.Graphics graphics = this.panelPreview.CreateGraphics();
            activeSymbol.Draw(graphics, this.panelPreview.ClientRectangle, false);
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it and returns this value to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
