/*
 * Builds page 2 of the screen set. It lays out thirty-two numeric fields, each bound to one tag
 * from CANopen_Block33_0 to CANopen_Block64_0, in four columns of eight beside caption labels,
 * over a cyan background rectangle. Each field holds an unsigned integer with no decimals, capped
 * at 65535. Four buttons on the right edge each carry a page-navigation script string and an
 * OnClicked handler that forwards to a matching method on MainForm.mainForm. InitializeComponent
 * builds every control and registers it with the base screen between SuspendLayout and
 * ResumeLayout.
 */
namespace GeneratedForm
{
	using ControlsLib;
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class Screen2 : ControlsLib.ScreenFm
	{
		#region ScreenVariables

		/// <summary>
		/// Field numbers do not follow tag order. TextBox1 binds Block33, TextBox2 to TextBox8 bind
		/// Block34 to Block40, and TextBox16 down to TextBox9 bind Block41 to Block48. The later
		/// columns run the same way, ending with TextBox25 on Block64.
		/// </summary>
		private ControlsLib.TextBox TextBox1;
		private ControlsLib.TextBox TextBox25;
		private ControlsLib.TextBox TextBox26;
		private ControlsLib.TextBox TextBox27;
		private ControlsLib.TextBox TextBox28;
		private ControlsLib.TextBox TextBox29;
		private ControlsLib.TextBox TextBox30;
		private ControlsLib.TextBox TextBox31;
		private ControlsLib.TextBox TextBox32;
		private ControlsLib.TextBox TextBox17;
		private ControlsLib.TextBox TextBox18;
		private ControlsLib.TextBox TextBox19;
		private ControlsLib.TextBox TextBox20;
		private ControlsLib.TextBox TextBox21;
		private ControlsLib.TextBox TextBox22;
		private ControlsLib.TextBox TextBox23;
		private ControlsLib.TextBox TextBox24;
		private ControlsLib.TextBox TextBox9;
		private ControlsLib.TextBox TextBox10;
		private ControlsLib.TextBox TextBox11;
		private ControlsLib.TextBox TextBox12;
		private ControlsLib.TextBox TextBox13;
		private ControlsLib.TextBox TextBox14;
		private ControlsLib.TextBox TextBox15;
		private ControlsLib.TextBox TextBox16;
		private ControlsLib.TextBox TextBox8;
		private ControlsLib.TextBox TextBox7;
		private ControlsLib.TextBox TextBox6;
		private ControlsLib.TextBox TextBox5;
		private ControlsLib.TextBox TextBox4;
		private ControlsLib.TextBox TextBox3;
		private ControlsLib.TextBox TextBox2;
		private ControlsLib.Label Label114;
		private ControlsLib.Label Label99;
		private ControlsLib.Label Label100;
		private ControlsLib.Label Label101;
		private ControlsLib.Label Label102;
		private ControlsLib.Label Label103;
		private ControlsLib.Label Label104;
		private ControlsLib.Label Label113;
		private ControlsLib.Label Label82;
		private ControlsLib.Label Label83;
		private ControlsLib.Label Label84;
		private ControlsLib.Label Label85;
		private ControlsLib.Label Label86;
		private ControlsLib.Label Label87;
		private ControlsLib.Label Label88;
		private ControlsLib.Label Label97;
		private ControlsLib.Label Label66;
		private ControlsLib.Label Label67;
		private ControlsLib.Label Label68;
		private ControlsLib.Label Label69;
		private ControlsLib.Label Label70;
		private ControlsLib.Label Label71;
		private ControlsLib.Label Label72;
		private ControlsLib.Label Label81;
		private ControlsLib.Label Label65;
		private ControlsLib.Label Label64;
		private ControlsLib.Label Label63;
		private ControlsLib.Label Label62;
		private ControlsLib.Label Label61;
		private ControlsLib.Label Label60;
		private ControlsLib.Label Label59;
		private ControlsLib.Label Label18;
		private ControlsLib.Label Label2;
		private ControlsLib.Label Label1;
		private ControlsLib.Rect Rect1;
		private ControlsLib.Button Button4;
		private ControlsLib.Button Button3;
		private ControlsLib.Button Button2;
		private ControlsLib.Button Button1;
		#endregion

		/// <summary>
		/// InitializeComponent has to run here so that every control field is assigned and passed
		/// to AddControl before the screen is used.
		/// </summary>
		public Screen2() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			#region GeneratedDeclaration
			ControlsLib.BandData b = new ControlsLib.BandData();
			ControlsLib.BandData c = new ControlsLib.BandData();
			ControlsLib.BandData d = new ControlsLib.BandData();
			ControlsLib.BandData e = new ControlsLib.BandData();
			ControlsLib.BandData f = new ControlsLib.BandData();
			this.TextBox1 = new ControlsLib.TextBox();
			this.TextBox25 = new ControlsLib.TextBox();
			this.TextBox26 = new ControlsLib.TextBox();
			this.TextBox27 = new ControlsLib.TextBox();
			this.TextBox28 = new ControlsLib.TextBox();
			this.TextBox29 = new ControlsLib.TextBox();
			this.TextBox30 = new ControlsLib.TextBox();
			this.TextBox31 = new ControlsLib.TextBox();
			this.TextBox32 = new ControlsLib.TextBox();
			this.TextBox17 = new ControlsLib.TextBox();
			this.TextBox18 = new ControlsLib.TextBox();
			this.TextBox19 = new ControlsLib.TextBox();
			this.TextBox20 = new ControlsLib.TextBox();
			this.TextBox21 = new ControlsLib.TextBox();
			this.TextBox22 = new ControlsLib.TextBox();
			this.TextBox23 = new ControlsLib.TextBox();
			this.TextBox24 = new ControlsLib.TextBox();
			this.TextBox9 = new ControlsLib.TextBox();
			this.TextBox10 = new ControlsLib.TextBox();
			this.TextBox11 = new ControlsLib.TextBox();
			this.TextBox12 = new ControlsLib.TextBox();
			this.TextBox13 = new ControlsLib.TextBox();
			this.TextBox14 = new ControlsLib.TextBox();
			this.TextBox15 = new ControlsLib.TextBox();
			this.TextBox16 = new ControlsLib.TextBox();
			this.TextBox8 = new ControlsLib.TextBox();
			this.TextBox7 = new ControlsLib.TextBox();
			this.TextBox6 = new ControlsLib.TextBox();
			this.TextBox5 = new ControlsLib.TextBox();
			this.TextBox4 = new ControlsLib.TextBox();
			this.TextBox3 = new ControlsLib.TextBox();
			this.TextBox2 = new ControlsLib.TextBox();
			this.Label114 = new ControlsLib.Label();
			this.Label99 = new ControlsLib.Label();
			this.Label100 = new ControlsLib.Label();
			this.Label101 = new ControlsLib.Label();
			this.Label102 = new ControlsLib.Label();
			this.Label103 = new ControlsLib.Label();
			this.Label104 = new ControlsLib.Label();
			this.Label113 = new ControlsLib.Label();
			this.Label82 = new ControlsLib.Label();
			this.Label83 = new ControlsLib.Label();
			this.Label84 = new ControlsLib.Label();
			this.Label85 = new ControlsLib.Label();
			this.Label86 = new ControlsLib.Label();
			this.Label87 = new ControlsLib.Label();
			this.Label88 = new ControlsLib.Label();
			this.Label97 = new ControlsLib.Label();
			this.Label66 = new ControlsLib.Label();
			this.Label67 = new ControlsLib.Label();
			this.Label68 = new ControlsLib.Label();
			this.Label69 = new ControlsLib.Label();
			this.Label70 = new ControlsLib.Label();
			this.Label71 = new ControlsLib.Label();
			this.Label72 = new ControlsLib.Label();
			this.Label81 = new ControlsLib.Label();
			this.Label65 = new ControlsLib.Label();
			this.Label64 = new ControlsLib.Label();
			this.Label63 = new ControlsLib.Label();
			this.Label62 = new ControlsLib.Label();
			this.Label61 = new ControlsLib.Label();
			this.Label60 = new ControlsLib.Label();
			this.Label59 = new ControlsLib.Label();
			this.Label18 = new ControlsLib.Label();
			this.Label2 = new ControlsLib.Label();
			this.Label1 = new ControlsLib.Label();
			this.Rect1 = new ControlsLib.Rect();
			this.Button4 = new ControlsLib.Button();
			this.Button3 = new ControlsLib.Button();
			this.Button2 = new ControlsLib.Button();
			this.Button1 = new ControlsLib.Button();
			#endregion
			this.SuspendLayout();
			// 
			// TextBox1
			// 
			this.TextBox1._TabIndex = 144;
			this.TextBox1._TagBinding = new ControlsLib.BindingClass("CANopen_Block33_0", 0);
			this.TextBox1.CJK.Add("");
			this.TextBox1.CJK.Add("");
			this.TextBox1.Decimal = 0;
			this.TextBox1.FontName = "Tahoma";
			this.TextBox1.FontSize = 12F;
			this.TextBox1.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox1.GroupName = "";
			this.TextBox1.LayoutStrs.Add("TextBox");
			this.TextBox1.LayoutStrs.Add("2");
			this.TextBox1.Location = new System.Drawing.Point(110, 82);
			this.TextBox1.Maximum = 65535D;
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.NCJK.Add("TextBox");
			this.TextBox1.NCJK.Add("2");
			this.TextBox1.Size = new System.Drawing.Size(74, 24);
			this.TextBox1.TagBinding = "CANopen_Block33_0";
			this.TextBox1.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox1.Text = "TextBox2";
			this.TextBox1.TextAlignRight = true;
			// 
			// TextBox25
			// 
			this.TextBox25._TabIndex = 104;
			this.TextBox25._TagBinding = new ControlsLib.BindingClass("CANopen_Block64_0", 0);
			this.TextBox25.CJK.Add("");
			this.TextBox25.CJK.Add("");
			this.TextBox25.Decimal = 0;
			this.TextBox25.FontName = "Tahoma";
			this.TextBox25.FontSize = 12F;
			this.TextBox25.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox25.GroupName = "";
			this.TextBox25.LayoutStrs.Add("TextBox");
			this.TextBox25.LayoutStrs.Add("25");
			this.TextBox25.Location = new System.Drawing.Point(602, 386);
			this.TextBox25.Maximum = 65535D;
			this.TextBox25.Name = "TextBox25";
			this.TextBox25.NCJK.Add("TextBox");
			this.TextBox25.NCJK.Add("25");
			this.TextBox25.Size = new System.Drawing.Size(74, 24);
			this.TextBox25.TagBinding = "CANopen_Block64_0";
			this.TextBox25.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox25.Text = "TextBox25";
			this.TextBox25.TextAlignRight = true;
			// 
			// TextBox26
			// 
			this.TextBox26._TabIndex = 103;
			this.TextBox26._TagBinding = new ControlsLib.BindingClass("CANopen_Block63_0", 0);
			this.TextBox26.CJK.Add("");
			this.TextBox26.CJK.Add("");
			this.TextBox26.Decimal = 0;
			this.TextBox26.FontName = "Tahoma";
			this.TextBox26.FontSize = 12F;
			this.TextBox26.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox26.GroupName = "";
			this.TextBox26.LayoutStrs.Add("TextBox");
			this.TextBox26.LayoutStrs.Add("26");
			this.TextBox26.Location = new System.Drawing.Point(602, 342);
			this.TextBox26.Maximum = 65535D;
			this.TextBox26.Name = "TextBox26";
			this.TextBox26.NCJK.Add("TextBox");
			this.TextBox26.NCJK.Add("26");
			this.TextBox26.Size = new System.Drawing.Size(74, 24);
			this.TextBox26.TagBinding = "CANopen_Block63_0";
			this.TextBox26.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox26.Text = "TextBox26";
			this.TextBox26.TextAlignRight = true;
			// 
			// TextBox27
			// 
			this.TextBox27._TabIndex = 102;
			this.TextBox27._TagBinding = new ControlsLib.BindingClass("CANopen_Block62_0", 0);
			this.TextBox27.CJK.Add("");
			this.TextBox27.CJK.Add("");
			this.TextBox27.Decimal = 0;
			this.TextBox27.FontName = "Tahoma";
			this.TextBox27.FontSize = 12F;
			this.TextBox27.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox27.GroupName = "";
			this.TextBox27.LayoutStrs.Add("TextBox");
			this.TextBox27.LayoutStrs.Add("27");
			this.TextBox27.Location = new System.Drawing.Point(600, 300);
			this.TextBox27.Maximum = 65535D;
			this.TextBox27.Name = "TextBox27";
			this.TextBox27.NCJK.Add("TextBox");
			this.TextBox27.NCJK.Add("27");
			this.TextBox27.Size = new System.Drawing.Size(74, 24);
			this.TextBox27.TagBinding = "CANopen_Block62_0";
			this.TextBox27.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox27.Text = "TextBox27";
			this.TextBox27.TextAlignRight = true;
			// 
			// TextBox28
			// 
			this.TextBox28._TabIndex = 101;
			this.TextBox28._TagBinding = new ControlsLib.BindingClass("CANopen_Block61_0", 0);
			this.TextBox28.CJK.Add("");
			this.TextBox28.CJK.Add("");
			this.TextBox28.Decimal = 0;
			this.TextBox28.FontName = "Tahoma";
			this.TextBox28.FontSize = 12F;
			this.TextBox28.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox28.GroupName = "";
			this.TextBox28.LayoutStrs.Add("TextBox");
			this.TextBox28.LayoutStrs.Add("28");
			this.TextBox28.Location = new System.Drawing.Point(602, 256);
			this.TextBox28.Maximum = 65535D;
			this.TextBox28.Name = "TextBox28";
			this.TextBox28.NCJK.Add("TextBox");
			this.TextBox28.NCJK.Add("28");
			this.TextBox28.Size = new System.Drawing.Size(74, 24);
			this.TextBox28.TagBinding = "CANopen_Block61_0";
			this.TextBox28.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox28.Text = "TextBox28";
			this.TextBox28.TextAlignRight = true;
			// 
			// TextBox29
			// 
			this.TextBox29._TabIndex = 100;
			this.TextBox29._TagBinding = new ControlsLib.BindingClass("CANopen_Block60_0", 0);
			this.TextBox29.CJK.Add("");
			this.TextBox29.CJK.Add("");
			this.TextBox29.Decimal = 0;
			this.TextBox29.FontName = "Tahoma";
			this.TextBox29.FontSize = 12F;
			this.TextBox29.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox29.GroupName = "";
			this.TextBox29.LayoutStrs.Add("TextBox");
			this.TextBox29.LayoutStrs.Add("29");
			this.TextBox29.Location = new System.Drawing.Point(602, 212);
			this.TextBox29.Maximum = 65535D;
			this.TextBox29.Name = "TextBox29";
			this.TextBox29.NCJK.Add("TextBox");
			this.TextBox29.NCJK.Add("29");
			this.TextBox29.Size = new System.Drawing.Size(74, 24);
			this.TextBox29.TagBinding = "CANopen_Block60_0";
			this.TextBox29.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox29.Text = "TextBox29";
			this.TextBox29.TextAlignRight = true;
			// 
			// TextBox30
			// 
			this.TextBox30._TabIndex = 99;
			this.TextBox30._TagBinding = new ControlsLib.BindingClass("CANopen_Block59_0", 0);
			this.TextBox30.CJK.Add("");
			this.TextBox30.CJK.Add("");
			this.TextBox30.Decimal = 0;
			this.TextBox30.FontName = "Tahoma";
			this.TextBox30.FontSize = 12F;
			this.TextBox30.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox30.GroupName = "";
			this.TextBox30.LayoutStrs.Add("TextBox");
			this.TextBox30.LayoutStrs.Add("30");
			this.TextBox30.Location = new System.Drawing.Point(602, 168);
			this.TextBox30.Maximum = 65535D;
			this.TextBox30.Name = "TextBox30";
			this.TextBox30.NCJK.Add("TextBox");
			this.TextBox30.NCJK.Add("30");
			this.TextBox30.Size = new System.Drawing.Size(74, 24);
			this.TextBox30.TagBinding = "CANopen_Block59_0";
			this.TextBox30.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox30.Text = "TextBox30";
			this.TextBox30.TextAlignRight = true;
			// 
			// TextBox31
			// 
			this.TextBox31._TabIndex = 98;
			this.TextBox31._TagBinding = new ControlsLib.BindingClass("CANopen_Block58_0", 0);
			this.TextBox31.CJK.Add("");
			this.TextBox31.CJK.Add("");
			this.TextBox31.Decimal = 0;
			this.TextBox31.FontName = "Tahoma";
			this.TextBox31.FontSize = 12F;
			this.TextBox31.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox31.GroupName = "";
			this.TextBox31.LayoutStrs.Add("TextBox");
			this.TextBox31.LayoutStrs.Add("31");
			this.TextBox31.Location = new System.Drawing.Point(602, 126);
			this.TextBox31.Maximum = 65535D;
			this.TextBox31.Name = "TextBox31";
			this.TextBox31.NCJK.Add("TextBox");
			this.TextBox31.NCJK.Add("31");
			this.TextBox31.Size = new System.Drawing.Size(74, 24);
			this.TextBox31.TagBinding = "CANopen_Block58_0";
			this.TextBox31.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox31.Text = "TextBox31";
			this.TextBox31.TextAlignRight = true;
			// 
			// TextBox32
			// 
			this.TextBox32._TabIndex = 97;
			this.TextBox32._TagBinding = new ControlsLib.BindingClass("CANopen_Block57_0", 0);
			this.TextBox32.CJK.Add("");
			this.TextBox32.CJK.Add("");
			this.TextBox32.Decimal = 0;
			this.TextBox32.FontName = "Tahoma";
			this.TextBox32.FontSize = 12F;
			this.TextBox32.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox32.GroupName = "";
			this.TextBox32.LayoutStrs.Add("TextBox");
			this.TextBox32.LayoutStrs.Add("32");
			this.TextBox32.Location = new System.Drawing.Point(602, 84);
			this.TextBox32.Maximum = 65535D;
			this.TextBox32.Name = "TextBox32";
			this.TextBox32.NCJK.Add("TextBox");
			this.TextBox32.NCJK.Add("32");
			this.TextBox32.Size = new System.Drawing.Size(74, 24);
			this.TextBox32.TagBinding = "CANopen_Block57_0";
			this.TextBox32.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox32.Text = "TextBox32";
			this.TextBox32.TextAlignRight = true;
			// 
			// TextBox17
			// 
			this.TextBox17._TabIndex = 96;
			this.TextBox17._TagBinding = new ControlsLib.BindingClass("CANopen_Block56_0", 0);
			this.TextBox17.CJK.Add("");
			this.TextBox17.CJK.Add("");
			this.TextBox17.Decimal = 0;
			this.TextBox17.FontName = "Tahoma";
			this.TextBox17.FontSize = 12F;
			this.TextBox17.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox17.GroupName = "";
			this.TextBox17.LayoutStrs.Add("TextBox");
			this.TextBox17.LayoutStrs.Add("17");
			this.TextBox17.Location = new System.Drawing.Point(438, 386);
			this.TextBox17.Maximum = 65535D;
			this.TextBox17.Name = "TextBox17";
			this.TextBox17.NCJK.Add("TextBox");
			this.TextBox17.NCJK.Add("17");
			this.TextBox17.Size = new System.Drawing.Size(74, 24);
			this.TextBox17.TagBinding = "CANopen_Block56_0";
			this.TextBox17.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox17.Text = "TextBox17";
			this.TextBox17.TextAlignRight = true;
			// 
			// TextBox18
			// 
			this.TextBox18._TabIndex = 95;
			this.TextBox18._TagBinding = new ControlsLib.BindingClass("CANopen_Block55_0", 0);
			this.TextBox18.CJK.Add("");
			this.TextBox18.CJK.Add("");
			this.TextBox18.Decimal = 0;
			this.TextBox18.FontName = "Tahoma";
			this.TextBox18.FontSize = 12F;
			this.TextBox18.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox18.GroupName = "";
			this.TextBox18.LayoutStrs.Add("TextBox");
			this.TextBox18.LayoutStrs.Add("18");
			this.TextBox18.Location = new System.Drawing.Point(438, 342);
			this.TextBox18.Maximum = 65535D;
			this.TextBox18.Name = "TextBox18";
			this.TextBox18.NCJK.Add("TextBox");
			this.TextBox18.NCJK.Add("18");
			this.TextBox18.Size = new System.Drawing.Size(74, 24);
			this.TextBox18.TagBinding = "CANopen_Block55_0";
			this.TextBox18.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox18.Text = "TextBox18";
			this.TextBox18.TextAlignRight = true;
			// 
			// TextBox19
			// 
			this.TextBox19._TabIndex = 94;
			this.TextBox19._TagBinding = new ControlsLib.BindingClass("CANopen_Block54_0", 0);
			this.TextBox19.CJK.Add("");
			this.TextBox19.CJK.Add("");
			this.TextBox19.Decimal = 0;
			this.TextBox19.FontName = "Tahoma";
			this.TextBox19.FontSize = 12F;
			this.TextBox19.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox19.GroupName = "";
			this.TextBox19.LayoutStrs.Add("TextBox");
			this.TextBox19.LayoutStrs.Add("19");
			this.TextBox19.Location = new System.Drawing.Point(436, 300);
			this.TextBox19.Maximum = 65535D;
			this.TextBox19.Name = "TextBox19";
			this.TextBox19.NCJK.Add("TextBox");
			this.TextBox19.NCJK.Add("19");
			this.TextBox19.Size = new System.Drawing.Size(74, 24);
			this.TextBox19.TagBinding = "CANopen_Block54_0";
			this.TextBox19.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox19.Text = "TextBox19";
			this.TextBox19.TextAlignRight = true;
			// 
			// TextBox20
			// 
			this.TextBox20._TabIndex = 93;
			this.TextBox20._TagBinding = new ControlsLib.BindingClass("CANopen_Block53_0", 0);
			this.TextBox20.CJK.Add("");
			this.TextBox20.CJK.Add("");
			this.TextBox20.Decimal = 0;
			this.TextBox20.FontName = "Tahoma";
			this.TextBox20.FontSize = 12F;
			this.TextBox20.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox20.GroupName = "";
			this.TextBox20.LayoutStrs.Add("TextBox");
			this.TextBox20.LayoutStrs.Add("20");
			this.TextBox20.Location = new System.Drawing.Point(438, 256);
			this.TextBox20.Maximum = 65535D;
			this.TextBox20.Name = "TextBox20";
			this.TextBox20.NCJK.Add("TextBox");
			this.TextBox20.NCJK.Add("20");
			this.TextBox20.Size = new System.Drawing.Size(74, 24);
			this.TextBox20.TagBinding = "CANopen_Block53_0";
			this.TextBox20.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox20.Text = "TextBox20";
			this.TextBox20.TextAlignRight = true;
			// 
			// TextBox21
			// 
			this.TextBox21._TabIndex = 92;
			this.TextBox21._TagBinding = new ControlsLib.BindingClass("CANopen_Block52_0", 0);
			this.TextBox21.CJK.Add("");
			this.TextBox21.CJK.Add("");
			this.TextBox21.Decimal = 0;
			this.TextBox21.FontName = "Tahoma";
			this.TextBox21.FontSize = 12F;
			this.TextBox21.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox21.GroupName = "";
			this.TextBox21.LayoutStrs.Add("TextBox");
			this.TextBox21.LayoutStrs.Add("21");
			this.TextBox21.Location = new System.Drawing.Point(438, 212);
			this.TextBox21.Maximum = 65535D;
			this.TextBox21.Name = "TextBox21";
			this.TextBox21.NCJK.Add("TextBox");
			this.TextBox21.NCJK.Add("21");
			this.TextBox21.Size = new System.Drawing.Size(74, 24);
			this.TextBox21.TagBinding = "CANopen_Block52_0";
			this.TextBox21.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox21.Text = "TextBox21";
			this.TextBox21.TextAlignRight = true;
			// 
			// TextBox22
			// 
			this.TextBox22._TabIndex = 91;
			this.TextBox22._TagBinding = new ControlsLib.BindingClass("CANopen_Block51_0", 0);
			this.TextBox22.CJK.Add("");
			this.TextBox22.CJK.Add("");
			this.TextBox22.Decimal = 0;
			this.TextBox22.FontName = "Tahoma";
			this.TextBox22.FontSize = 12F;
			this.TextBox22.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox22.GroupName = "";
			this.TextBox22.LayoutStrs.Add("TextBox");
			this.TextBox22.LayoutStrs.Add("22");
			this.TextBox22.Location = new System.Drawing.Point(438, 168);
			this.TextBox22.Maximum = 65535D;
			this.TextBox22.Name = "TextBox22";
			this.TextBox22.NCJK.Add("TextBox");
			this.TextBox22.NCJK.Add("22");
			this.TextBox22.Size = new System.Drawing.Size(74, 24);
			this.TextBox22.TagBinding = "CANopen_Block51_0";
			this.TextBox22.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox22.Text = "TextBox22";
			this.TextBox22.TextAlignRight = true;
			// 
			// TextBox23
			// 
			this.TextBox23._TabIndex = 90;
			this.TextBox23._TagBinding = new ControlsLib.BindingClass("CANopen_Block50_0", 0);
			this.TextBox23.CJK.Add("");
			this.TextBox23.CJK.Add("");
			this.TextBox23.Decimal = 0;
			this.TextBox23.FontName = "Tahoma";
			this.TextBox23.FontSize = 12F;
			this.TextBox23.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox23.GroupName = "";
			this.TextBox23.LayoutStrs.Add("TextBox");
			this.TextBox23.LayoutStrs.Add("23");
			this.TextBox23.Location = new System.Drawing.Point(438, 126);
			this.TextBox23.Maximum = 65535D;
			this.TextBox23.Name = "TextBox23";
			this.TextBox23.NCJK.Add("TextBox");
			this.TextBox23.NCJK.Add("23");
			this.TextBox23.Size = new System.Drawing.Size(74, 24);
			this.TextBox23.TagBinding = "CANopen_Block50_0";
			this.TextBox23.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox23.Text = "TextBox23";
			this.TextBox23.TextAlignRight = true;
			// 
			// TextBox24
			// 
			this.TextBox24._TabIndex = 89;
			this.TextBox24._TagBinding = new ControlsLib.BindingClass("CANopen_Block49_0", 0);
			this.TextBox24.CJK.Add("");
			this.TextBox24.CJK.Add("");
			this.TextBox24.Decimal = 0;
			this.TextBox24.FontName = "Tahoma";
			this.TextBox24.FontSize = 12F;
			this.TextBox24.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox24.GroupName = "";
			this.TextBox24.LayoutStrs.Add("TextBox");
			this.TextBox24.LayoutStrs.Add("24");
			this.TextBox24.Location = new System.Drawing.Point(438, 84);
			this.TextBox24.Maximum = 65535D;
			this.TextBox24.Name = "TextBox24";
			this.TextBox24.NCJK.Add("TextBox");
			this.TextBox24.NCJK.Add("24");
			this.TextBox24.Size = new System.Drawing.Size(74, 24);
			this.TextBox24.TagBinding = "CANopen_Block49_0";
			this.TextBox24.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox24.Text = "TextBox24";
			this.TextBox24.TextAlignRight = true;
			// 
			// TextBox9
			// 
			this.TextBox9._TabIndex = 88;
			this.TextBox9._TagBinding = new ControlsLib.BindingClass("CANopen_Block48_0", 0);
			this.TextBox9.CJK.Add("");
			this.TextBox9.CJK.Add("");
			this.TextBox9.Decimal = 0;
			this.TextBox9.FontName = "Tahoma";
			this.TextBox9.FontSize = 12F;
			this.TextBox9.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox9.GroupName = "";
			this.TextBox9.LayoutStrs.Add("TextBox");
			this.TextBox9.LayoutStrs.Add("9");
			this.TextBox9.Location = new System.Drawing.Point(274, 384);
			this.TextBox9.Maximum = 65535D;
			this.TextBox9.Name = "TextBox9";
			this.TextBox9.NCJK.Add("TextBox");
			this.TextBox9.NCJK.Add("9");
			this.TextBox9.Size = new System.Drawing.Size(74, 24);
			this.TextBox9.TagBinding = "CANopen_Block48_0";
			this.TextBox9.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox9.Text = "TextBox9";
			this.TextBox9.TextAlignRight = true;
			// 
			// TextBox10
			// 
			this.TextBox10._TabIndex = 87;
			this.TextBox10._TagBinding = new ControlsLib.BindingClass("CANopen_Block47_0", 0);
			this.TextBox10.CJK.Add("");
			this.TextBox10.CJK.Add("");
			this.TextBox10.Decimal = 0;
			this.TextBox10.FontName = "Tahoma";
			this.TextBox10.FontSize = 12F;
			this.TextBox10.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox10.GroupName = "";
			this.TextBox10.LayoutStrs.Add("TextBox");
			this.TextBox10.LayoutStrs.Add("10");
			this.TextBox10.Location = new System.Drawing.Point(274, 340);
			this.TextBox10.Maximum = 65535D;
			this.TextBox10.Name = "TextBox10";
			this.TextBox10.NCJK.Add("TextBox");
			this.TextBox10.NCJK.Add("10");
			this.TextBox10.Size = new System.Drawing.Size(74, 24);
			this.TextBox10.TagBinding = "CANopen_Block47_0";
			this.TextBox10.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox10.Text = "TextBox10";
			this.TextBox10.TextAlignRight = true;
			// 
			// TextBox11
			// 
			this.TextBox11._TabIndex = 86;
			this.TextBox11._TagBinding = new ControlsLib.BindingClass("CANopen_Block46_0", 0);
			this.TextBox11.CJK.Add("");
			this.TextBox11.CJK.Add("");
			this.TextBox11.Decimal = 0;
			this.TextBox11.FontName = "Tahoma";
			this.TextBox11.FontSize = 12F;
			this.TextBox11.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox11.GroupName = "";
			this.TextBox11.LayoutStrs.Add("TextBox");
			this.TextBox11.LayoutStrs.Add("11");
			this.TextBox11.Location = new System.Drawing.Point(272, 298);
			this.TextBox11.Maximum = 65535D;
			this.TextBox11.Name = "TextBox11";
			this.TextBox11.NCJK.Add("TextBox");
			this.TextBox11.NCJK.Add("11");
			this.TextBox11.Size = new System.Drawing.Size(74, 24);
			this.TextBox11.TagBinding = "CANopen_Block46_0";
			this.TextBox11.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox11.Text = "TextBox11";
			this.TextBox11.TextAlignRight = true;
			// 
			// TextBox12
			// 
			this.TextBox12._TabIndex = 85;
			this.TextBox12._TagBinding = new ControlsLib.BindingClass("CANopen_Block45_0", 0);
			this.TextBox12.CJK.Add("");
			this.TextBox12.CJK.Add("");
			this.TextBox12.Decimal = 0;
			this.TextBox12.FontName = "Tahoma";
			this.TextBox12.FontSize = 12F;
			this.TextBox12.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox12.GroupName = "";
			this.TextBox12.LayoutStrs.Add("TextBox");
			this.TextBox12.LayoutStrs.Add("12");
			this.TextBox12.Location = new System.Drawing.Point(274, 254);
			this.TextBox12.Maximum = 65535D;
			this.TextBox12.Name = "TextBox12";
			this.TextBox12.NCJK.Add("TextBox");
			this.TextBox12.NCJK.Add("12");
			this.TextBox12.Size = new System.Drawing.Size(74, 24);
			this.TextBox12.TagBinding = "CANopen_Block45_0";
			this.TextBox12.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox12.Text = "TextBox12";
			this.TextBox12.TextAlignRight = true;
			// 
			// TextBox13
			// 
			this.TextBox13._TabIndex = 84;
			this.TextBox13._TagBinding = new ControlsLib.BindingClass("CANopen_Block44_0", 0);
			this.TextBox13.CJK.Add("");
			this.TextBox13.CJK.Add("");
			this.TextBox13.Decimal = 0;
			this.TextBox13.FontName = "Tahoma";
			this.TextBox13.FontSize = 12F;
			this.TextBox13.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox13.GroupName = "";
			this.TextBox13.LayoutStrs.Add("TextBox");
			this.TextBox13.LayoutStrs.Add("13");
			this.TextBox13.Location = new System.Drawing.Point(274, 210);
			this.TextBox13.Maximum = 65535D;
			this.TextBox13.Name = "TextBox13";
			this.TextBox13.NCJK.Add("TextBox");
			this.TextBox13.NCJK.Add("13");
			this.TextBox13.Size = new System.Drawing.Size(74, 24);
			this.TextBox13.TagBinding = "CANopen_Block44_0";
			this.TextBox13.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox13.Text = "TextBox13";
			this.TextBox13.TextAlignRight = true;
			// 
			// TextBox14
			// 
			this.TextBox14._TabIndex = 83;
			this.TextBox14._TagBinding = new ControlsLib.BindingClass("CANopen_Block43_0", 0);
			this.TextBox14.CJK.Add("");
			this.TextBox14.CJK.Add("");
			this.TextBox14.Decimal = 0;
			this.TextBox14.FontName = "Tahoma";
			this.TextBox14.FontSize = 12F;
			this.TextBox14.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox14.GroupName = "";
			this.TextBox14.LayoutStrs.Add("TextBox");
			this.TextBox14.LayoutStrs.Add("14");
			this.TextBox14.Location = new System.Drawing.Point(274, 166);
			this.TextBox14.Maximum = 65535D;
			this.TextBox14.Name = "TextBox14";
			this.TextBox14.NCJK.Add("TextBox");
			this.TextBox14.NCJK.Add("14");
			this.TextBox14.Size = new System.Drawing.Size(74, 24);
			this.TextBox14.TagBinding = "CANopen_Block43_0";
			this.TextBox14.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox14.Text = "TextBox14";
			this.TextBox14.TextAlignRight = true;
			// 
			// TextBox15
			// 
			this.TextBox15._TabIndex = 82;
			this.TextBox15._TagBinding = new ControlsLib.BindingClass("CANopen_Block42_0", 0);
			this.TextBox15.CJK.Add("");
			this.TextBox15.CJK.Add("");
			this.TextBox15.Decimal = 0;
			this.TextBox15.FontName = "Tahoma";
			this.TextBox15.FontSize = 12F;
			this.TextBox15.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox15.GroupName = "";
			this.TextBox15.LayoutStrs.Add("TextBox");
			this.TextBox15.LayoutStrs.Add("15");
			this.TextBox15.Location = new System.Drawing.Point(274, 124);
			this.TextBox15.Maximum = 65535D;
			this.TextBox15.Name = "TextBox15";
			this.TextBox15.NCJK.Add("TextBox");
			this.TextBox15.NCJK.Add("15");
			this.TextBox15.Size = new System.Drawing.Size(74, 24);
			this.TextBox15.TagBinding = "CANopen_Block42_0";
			this.TextBox15.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox15.Text = "TextBox15";
			this.TextBox15.TextAlignRight = true;
			// 
			// TextBox16
			// 
			this.TextBox16._TabIndex = 81;
			this.TextBox16._TagBinding = new ControlsLib.BindingClass("CANopen_Block41_0", 0);
			this.TextBox16.CJK.Add("");
			this.TextBox16.CJK.Add("");
			this.TextBox16.Decimal = 0;
			this.TextBox16.FontName = "Tahoma";
			this.TextBox16.FontSize = 12F;
			this.TextBox16.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox16.GroupName = "";
			this.TextBox16.LayoutStrs.Add("TextBox");
			this.TextBox16.LayoutStrs.Add("16");
			this.TextBox16.Location = new System.Drawing.Point(274, 82);
			this.TextBox16.Maximum = 65535D;
			this.TextBox16.Name = "TextBox16";
			this.TextBox16.NCJK.Add("TextBox");
			this.TextBox16.NCJK.Add("16");
			this.TextBox16.Size = new System.Drawing.Size(74, 24);
			this.TextBox16.TagBinding = "CANopen_Block41_0";
			this.TextBox16.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox16.Text = "TextBox16";
			this.TextBox16.TextAlignRight = true;
			// 
			// TextBox8
			// 
			this.TextBox8._TabIndex = 80;
			this.TextBox8._TagBinding = new ControlsLib.BindingClass("CANopen_Block40_0", 0);
			this.TextBox8.CJK.Add("");
			this.TextBox8.CJK.Add("");
			this.TextBox8.Decimal = 0;
			this.TextBox8.FontName = "Tahoma";
			this.TextBox8.FontSize = 12F;
			this.TextBox8.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox8.GroupName = "";
			this.TextBox8.LayoutStrs.Add("TextBox");
			this.TextBox8.LayoutStrs.Add("8");
			this.TextBox8.Location = new System.Drawing.Point(108, 384);
			this.TextBox8.Maximum = 65535D;
			this.TextBox8.Name = "TextBox8";
			this.TextBox8.NCJK.Add("TextBox");
			this.TextBox8.NCJK.Add("8");
			this.TextBox8.Size = new System.Drawing.Size(74, 24);
			this.TextBox8.TagBinding = "CANopen_Block40_0";
			this.TextBox8.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox8.Text = "TextBox8";
			this.TextBox8.TextAlignRight = true;
			// 
			// TextBox7
			// 
			this.TextBox7._TabIndex = 79;
			this.TextBox7._TagBinding = new ControlsLib.BindingClass("CANopen_Block39_0", 0);
			this.TextBox7.CJK.Add("");
			this.TextBox7.CJK.Add("");
			this.TextBox7.Decimal = 0;
			this.TextBox7.FontName = "Tahoma";
			this.TextBox7.FontSize = 12F;
			this.TextBox7.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox7.GroupName = "";
			this.TextBox7.LayoutStrs.Add("TextBox");
			this.TextBox7.LayoutStrs.Add("7");
			this.TextBox7.Location = new System.Drawing.Point(108, 340);
			this.TextBox7.Maximum = 65535D;
			this.TextBox7.Name = "TextBox7";
			this.TextBox7.NCJK.Add("TextBox");
			this.TextBox7.NCJK.Add("7");
			this.TextBox7.Size = new System.Drawing.Size(74, 24);
			this.TextBox7.TagBinding = "CANopen_Block39_0";
			this.TextBox7.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox7.Text = "TextBox7";
			this.TextBox7.TextAlignRight = true;
			// 
			// TextBox6
			// 
			this.TextBox6._TabIndex = 78;
			this.TextBox6._TagBinding = new ControlsLib.BindingClass("CANopen_Block38_0", 0);
			this.TextBox6.CJK.Add("");
			this.TextBox6.CJK.Add("");
			this.TextBox6.Decimal = 0;
			this.TextBox6.FontName = "Tahoma";
			this.TextBox6.FontSize = 12F;
			this.TextBox6.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox6.GroupName = "";
			this.TextBox6.LayoutStrs.Add("TextBox");
			this.TextBox6.LayoutStrs.Add("6");
			this.TextBox6.Location = new System.Drawing.Point(106, 298);
			this.TextBox6.Maximum = 65535D;
			this.TextBox6.Name = "TextBox6";
			this.TextBox6.NCJK.Add("TextBox");
			this.TextBox6.NCJK.Add("6");
			this.TextBox6.Size = new System.Drawing.Size(74, 24);
			this.TextBox6.TagBinding = "CANopen_Block38_0";
			this.TextBox6.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox6.Text = "TextBox6";
			this.TextBox6.TextAlignRight = true;
			// 
			// TextBox5
			// 
			this.TextBox5._TabIndex = 77;
			this.TextBox5._TagBinding = new ControlsLib.BindingClass("CANopen_Block37_0", 0);
			this.TextBox5.CJK.Add("");
			this.TextBox5.CJK.Add("");
			this.TextBox5.Decimal = 0;
			this.TextBox5.FontName = "Tahoma";
			this.TextBox5.FontSize = 12F;
			this.TextBox5.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox5.GroupName = "";
			this.TextBox5.LayoutStrs.Add("TextBox");
			this.TextBox5.LayoutStrs.Add("5");
			this.TextBox5.Location = new System.Drawing.Point(108, 254);
			this.TextBox5.Maximum = 65535D;
			this.TextBox5.Name = "TextBox5";
			this.TextBox5.NCJK.Add("TextBox");
			this.TextBox5.NCJK.Add("5");
			this.TextBox5.Size = new System.Drawing.Size(74, 24);
			this.TextBox5.TagBinding = "CANopen_Block37_0";
			this.TextBox5.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox5.Text = "TextBox5";
			this.TextBox5.TextAlignRight = true;
			// 
			// TextBox4
			// 
			this.TextBox4._TabIndex = 76;
			this.TextBox4._TagBinding = new ControlsLib.BindingClass("CANopen_Block36_0", 0);
			this.TextBox4.CJK.Add("");
			this.TextBox4.CJK.Add("");
			this.TextBox4.Decimal = 0;
			this.TextBox4.FontName = "Tahoma";
			this.TextBox4.FontSize = 12F;
			this.TextBox4.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox4.GroupName = "";
			this.TextBox4.LayoutStrs.Add("TextBox");
			this.TextBox4.LayoutStrs.Add("4");
			this.TextBox4.Location = new System.Drawing.Point(108, 210);
			this.TextBox4.Maximum = 65535D;
			this.TextBox4.Name = "TextBox4";
			this.TextBox4.NCJK.Add("TextBox");
			this.TextBox4.NCJK.Add("4");
			this.TextBox4.Size = new System.Drawing.Size(74, 24);
			this.TextBox4.TagBinding = "CANopen_Block36_0";
			this.TextBox4.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox4.Text = "TextBox4";
			this.TextBox4.TextAlignRight = true;
			// 
			// TextBox3
			// 
			this.TextBox3._TabIndex = 75;
			this.TextBox3._TagBinding = new ControlsLib.BindingClass("CANopen_Block35_0", 0);
			this.TextBox3.CJK.Add("");
			this.TextBox3.CJK.Add("");
			this.TextBox3.Decimal = 0;
			this.TextBox3.FontName = "Tahoma";
			this.TextBox3.FontSize = 12F;
			this.TextBox3.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox3.GroupName = "";
			this.TextBox3.LayoutStrs.Add("TextBox");
			this.TextBox3.LayoutStrs.Add("3");
			this.TextBox3.Location = new System.Drawing.Point(108, 166);
			this.TextBox3.Maximum = 65535D;
			this.TextBox3.Name = "TextBox3";
			this.TextBox3.NCJK.Add("TextBox");
			this.TextBox3.NCJK.Add("3");
			this.TextBox3.Size = new System.Drawing.Size(74, 24);
			this.TextBox3.TagBinding = "CANopen_Block35_0";
			this.TextBox3.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox3.Text = "TextBox3";
			this.TextBox3.TextAlignRight = true;
			// 
			// TextBox2
			// 
			this.TextBox2._TabIndex = 74;
			this.TextBox2._TagBinding = new ControlsLib.BindingClass("CANopen_Block34_0", 0);
			this.TextBox2.CJK.Add("");
			this.TextBox2.CJK.Add("");
			this.TextBox2.Decimal = 0;
			this.TextBox2.FontName = "Tahoma";
			this.TextBox2.FontSize = 12F;
			this.TextBox2.FontStyle = System.Drawing.FontStyle.Bold;
			this.TextBox2.GroupName = "";
			this.TextBox2.LayoutStrs.Add("TextBox");
			this.TextBox2.LayoutStrs.Add("2");
			this.TextBox2.Location = new System.Drawing.Point(108, 124);
			this.TextBox2.Maximum = 65535D;
			this.TextBox2.Name = "TextBox2";
			this.TextBox2.NCJK.Add("TextBox");
			this.TextBox2.NCJK.Add("2");
			this.TextBox2.Size = new System.Drawing.Size(74, 24);
			this.TextBox2.TagBinding = "CANopen_Block34_0";
			this.TextBox2.TagType = ControlsLib.GlobalFunctions.TagTypes.bcUInt;
			this.TextBox2.Text = "TextBox2";
			this.TextBox2.TextAlignRight = true;
			// 
			// Label114
			// 
			this.Label114.CJK.Add("");
			this.Label114.FontName = "Tahoma";
			this.Label114.FontSize = 12F;
			this.Label114.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label114.GroupName = "";
			this.Label114.LayoutStrs.Add("TxPDO32");
			this.Label114.Location = new System.Drawing.Point(514, 386);
			this.Label114.Name = "Label114";
			this.Label114.NCJK.Add("TxPDO32");
			this.Label114.Size = new System.Drawing.Size(84, 24);
			this.Label114.Text = "TxPDO32";
			// 
			// Label99
			// 
			this.Label99.CJK.Add("");
			this.Label99.FontName = "Tahoma";
			this.Label99.FontSize = 12F;
			this.Label99.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label99.GroupName = "";
			this.Label99.LayoutStrs.Add("TxPDO31");
			this.Label99.Location = new System.Drawing.Point(516, 340);
			this.Label99.Name = "Label99";
			this.Label99.NCJK.Add("TxPDO31");
			this.Label99.Size = new System.Drawing.Size(84, 24);
			this.Label99.Text = "TxPDO31";
			// 
			// Label100
			// 
			this.Label100.CJK.Add("");
			this.Label100.FontName = "Tahoma";
			this.Label100.FontSize = 12F;
			this.Label100.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label100.GroupName = "";
			this.Label100.LayoutStrs.Add("TxPDO30");
			this.Label100.Location = new System.Drawing.Point(516, 297);
			this.Label100.Name = "Label100";
			this.Label100.NCJK.Add("TxPDO30");
			this.Label100.Size = new System.Drawing.Size(84, 24);
			this.Label100.Text = "TxPDO30";
			// 
			// Label101
			// 
			this.Label101.CJK.Add("");
			this.Label101.FontName = "Tahoma";
			this.Label101.FontSize = 12F;
			this.Label101.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label101.GroupName = "";
			this.Label101.LayoutStrs.Add("TxPDO29");
			this.Label101.Location = new System.Drawing.Point(516, 254);
			this.Label101.Name = "Label101";
			this.Label101.NCJK.Add("TxPDO29");
			this.Label101.Size = new System.Drawing.Size(84, 24);
			this.Label101.Text = "TxPDO29";
			// 
			// Label102
			// 
			this.Label102.CJK.Add("");
			this.Label102.FontName = "Tahoma";
			this.Label102.FontSize = 12F;
			this.Label102.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label102.GroupName = "";
			this.Label102.LayoutStrs.Add("TxPDO28");
			this.Label102.Location = new System.Drawing.Point(518, 211);
			this.Label102.Name = "Label102";
			this.Label102.NCJK.Add("TxPDO28");
			this.Label102.Size = new System.Drawing.Size(84, 24);
			this.Label102.Text = "TxPDO28";
			// 
			// Label103
			// 
			this.Label103.CJK.Add("");
			this.Label103.FontName = "Tahoma";
			this.Label103.FontSize = 12F;
			this.Label103.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label103.GroupName = "";
			this.Label103.LayoutStrs.Add("TxPDO27");
			this.Label103.Location = new System.Drawing.Point(518, 168);
			this.Label103.Name = "Label103";
			this.Label103.NCJK.Add("TxPDO27");
			this.Label103.Size = new System.Drawing.Size(84, 24);
			this.Label103.Text = "TxPDO27";
			// 
			// Label104
			// 
			this.Label104.CJK.Add("");
			this.Label104.FontName = "Tahoma";
			this.Label104.FontSize = 12F;
			this.Label104.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label104.GroupName = "";
			this.Label104.LayoutStrs.Add("TxPDO26");
			this.Label104.Location = new System.Drawing.Point(518, 125);
			this.Label104.Name = "Label104";
			this.Label104.NCJK.Add("TxPDO26");
			this.Label104.Size = new System.Drawing.Size(84, 24);
			this.Label104.Text = "TxPDO26";
			// 
			// Label113
			// 
			this.Label113.CJK.Add("");
			this.Label113.FontName = "Tahoma";
			this.Label113.FontSize = 12F;
			this.Label113.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label113.GroupName = "";
			this.Label113.LayoutStrs.Add("TxPDO25");
			this.Label113.Location = new System.Drawing.Point(518, 82);
			this.Label113.Name = "Label113";
			this.Label113.NCJK.Add("TxPDO25");
			this.Label113.Size = new System.Drawing.Size(84, 24);
			this.Label113.Text = "TxPDO25";
			// 
			// Label82
			// 
			this.Label82.CJK.Add("");
			this.Label82.FontName = "Tahoma";
			this.Label82.FontSize = 12F;
			this.Label82.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label82.GroupName = "";
			this.Label82.LayoutStrs.Add("TxPDO24");
			this.Label82.Location = new System.Drawing.Point(354, 383);
			this.Label82.Name = "Label82";
			this.Label82.NCJK.Add("TxPDO24");
			this.Label82.Size = new System.Drawing.Size(84, 24);
			this.Label82.Text = "TxPDO24";
			// 
			// Label83
			// 
			this.Label83.CJK.Add("");
			this.Label83.FontName = "Tahoma";
			this.Label83.FontSize = 12F;
			this.Label83.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label83.GroupName = "";
			this.Label83.LayoutStrs.Add("TxPDO23");
			this.Label83.Location = new System.Drawing.Point(352, 340);
			this.Label83.Name = "Label83";
			this.Label83.NCJK.Add("TxPDO23");
			this.Label83.Size = new System.Drawing.Size(84, 24);
			this.Label83.Text = "TxPDO23";
			// 
			// Label84
			// 
			this.Label84.CJK.Add("");
			this.Label84.FontName = "Tahoma";
			this.Label84.FontSize = 12F;
			this.Label84.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label84.GroupName = "";
			this.Label84.LayoutStrs.Add("TxPDO22");
			this.Label84.Location = new System.Drawing.Point(352, 297);
			this.Label84.Name = "Label84";
			this.Label84.NCJK.Add("TxPDO22");
			this.Label84.Size = new System.Drawing.Size(84, 24);
			this.Label84.Text = "TxPDO22";
			// 
			// Label85
			// 
			this.Label85.CJK.Add("");
			this.Label85.FontName = "Tahoma";
			this.Label85.FontSize = 12F;
			this.Label85.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label85.GroupName = "";
			this.Label85.LayoutStrs.Add("TxPDO21");
			this.Label85.Location = new System.Drawing.Point(352, 254);
			this.Label85.Name = "Label85";
			this.Label85.NCJK.Add("TxPDO21");
			this.Label85.Size = new System.Drawing.Size(84, 24);
			this.Label85.Text = "TxPDO21";
			// 
			// Label86
			// 
			this.Label86.CJK.Add("");
			this.Label86.FontName = "Tahoma";
			this.Label86.FontSize = 12F;
			this.Label86.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label86.GroupName = "";
			this.Label86.LayoutStrs.Add("TxPDO20");
			this.Label86.Location = new System.Drawing.Point(354, 211);
			this.Label86.Name = "Label86";
			this.Label86.NCJK.Add("TxPDO20");
			this.Label86.Size = new System.Drawing.Size(84, 24);
			this.Label86.Text = "TxPDO20";
			// 
			// Label87
			// 
			this.Label87.CJK.Add("");
			this.Label87.FontName = "Tahoma";
			this.Label87.FontSize = 12F;
			this.Label87.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label87.GroupName = "";
			this.Label87.LayoutStrs.Add("TxPDO19");
			this.Label87.Location = new System.Drawing.Point(354, 168);
			this.Label87.Name = "Label87";
			this.Label87.NCJK.Add("TxPDO19");
			this.Label87.Size = new System.Drawing.Size(84, 24);
			this.Label87.Text = "TxPDO19";
			// 
			// Label88
			// 
			this.Label88.CJK.Add("");
			this.Label88.FontName = "Tahoma";
			this.Label88.FontSize = 12F;
			this.Label88.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label88.GroupName = "";
			this.Label88.LayoutStrs.Add("TxPDO18");
			this.Label88.Location = new System.Drawing.Point(354, 125);
			this.Label88.Name = "Label88";
			this.Label88.NCJK.Add("TxPDO18");
			this.Label88.Size = new System.Drawing.Size(84, 24);
			this.Label88.Text = "TxPDO18";
			// 
			// Label97
			// 
			this.Label97.CJK.Add("");
			this.Label97.FontName = "Tahoma";
			this.Label97.FontSize = 12F;
			this.Label97.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label97.GroupName = "";
			this.Label97.LayoutStrs.Add("TxPDO17");
			this.Label97.Location = new System.Drawing.Point(354, 82);
			this.Label97.Name = "Label97";
			this.Label97.NCJK.Add("TxPDO17");
			this.Label97.Size = new System.Drawing.Size(84, 24);
			this.Label97.Text = "TxPDO17";
			// 
			// Label66
			// 
			this.Label66.CJK.Add("");
			this.Label66.FontName = "Tahoma";
			this.Label66.FontSize = 12F;
			this.Label66.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label66.GroupName = "";
			this.Label66.LayoutStrs.Add("TxPDO16");
			this.Label66.Location = new System.Drawing.Point(190, 383);
			this.Label66.Name = "Label66";
			this.Label66.NCJK.Add("TxPDO16");
			this.Label66.Size = new System.Drawing.Size(84, 24);
			this.Label66.Text = "TxPDO16";
			// 
			// Label67
			// 
			this.Label67.CJK.Add("");
			this.Label67.FontName = "Tahoma";
			this.Label67.FontSize = 12F;
			this.Label67.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label67.GroupName = "";
			this.Label67.LayoutStrs.Add("TxPDO15");
			this.Label67.Location = new System.Drawing.Point(188, 340);
			this.Label67.Name = "Label67";
			this.Label67.NCJK.Add("TxPDO15");
			this.Label67.Size = new System.Drawing.Size(84, 24);
			this.Label67.Text = "TxPDO15";
			// 
			// Label68
			// 
			this.Label68.CJK.Add("");
			this.Label68.FontName = "Tahoma";
			this.Label68.FontSize = 12F;
			this.Label68.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label68.GroupName = "";
			this.Label68.LayoutStrs.Add("TxPDO14");
			this.Label68.Location = new System.Drawing.Point(188, 297);
			this.Label68.Name = "Label68";
			this.Label68.NCJK.Add("TxPDO14");
			this.Label68.Size = new System.Drawing.Size(84, 24);
			this.Label68.Text = "TxPDO14";
			// 
			// Label69
			// 
			this.Label69.CJK.Add("");
			this.Label69.FontName = "Tahoma";
			this.Label69.FontSize = 12F;
			this.Label69.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label69.GroupName = "";
			this.Label69.LayoutStrs.Add("TxPDO13");
			this.Label69.Location = new System.Drawing.Point(188, 254);
			this.Label69.Name = "Label69";
			this.Label69.NCJK.Add("TxPDO13");
			this.Label69.Size = new System.Drawing.Size(84, 24);
			this.Label69.Text = "TxPDO13";
			// 
			// Label70
			// 
			this.Label70.CJK.Add("");
			this.Label70.FontName = "Tahoma";
			this.Label70.FontSize = 12F;
			this.Label70.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label70.GroupName = "";
			this.Label70.LayoutStrs.Add("TxPDO12");
			this.Label70.Location = new System.Drawing.Point(190, 211);
			this.Label70.Name = "Label70";
			this.Label70.NCJK.Add("TxPDO12");
			this.Label70.Size = new System.Drawing.Size(84, 24);
			this.Label70.Text = "TxPDO12";
			// 
			// Label71
			// 
			this.Label71.CJK.Add("");
			this.Label71.FontName = "Tahoma";
			this.Label71.FontSize = 12F;
			this.Label71.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label71.GroupName = "";
			this.Label71.LayoutStrs.Add("TxPDO11");
			this.Label71.Location = new System.Drawing.Point(190, 168);
			this.Label71.Name = "Label71";
			this.Label71.NCJK.Add("TxPDO11");
			this.Label71.Size = new System.Drawing.Size(84, 24);
			this.Label71.Text = "TxPDO11";
			// 
			// Label72
			// 
			this.Label72.CJK.Add("");
			this.Label72.FontName = "Tahoma";
			this.Label72.FontSize = 12F;
			this.Label72.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label72.GroupName = "";
			this.Label72.LayoutStrs.Add("TxPDO10");
			this.Label72.Location = new System.Drawing.Point(190, 125);
			this.Label72.Name = "Label72";
			this.Label72.NCJK.Add("TxPDO10");
			this.Label72.Size = new System.Drawing.Size(84, 24);
			this.Label72.Text = "TxPDO10";
			// 
			// Label81
			// 
			this.Label81.CJK.Add("");
			this.Label81.FontName = "Tahoma";
			this.Label81.FontSize = 12F;
			this.Label81.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label81.GroupName = "";
			this.Label81.LayoutStrs.Add("TxPDO9");
			this.Label81.Location = new System.Drawing.Point(190, 82);
			this.Label81.Name = "Label81";
			this.Label81.NCJK.Add("TxPDO9");
			this.Label81.Size = new System.Drawing.Size(80, 24);
			this.Label81.Text = "TxPDO9";
			// 
			// Label65
			// 
			this.Label65.CJK.Add("");
			this.Label65.FontName = "Tahoma";
			this.Label65.FontSize = 12F;
			this.Label65.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label65.GroupName = "";
			this.Label65.LayoutStrs.Add("RxPDO8");
			this.Label65.Location = new System.Drawing.Point(24, 383);
			this.Label65.Name = "Label65";
			this.Label65.NCJK.Add("RxPDO8");
			this.Label65.Size = new System.Drawing.Size(80, 24);
			this.Label65.Text = "RxPDO8";
			// 
			// Label64
			// 
			this.Label64.CJK.Add("");
			this.Label64.FontName = "Tahoma";
			this.Label64.FontSize = 12F;
			this.Label64.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label64.GroupName = "";
			this.Label64.LayoutStrs.Add("TxPDO7");
			this.Label64.Location = new System.Drawing.Point(22, 340);
			this.Label64.Name = "Label64";
			this.Label64.NCJK.Add("TxPDO7");
			this.Label64.Size = new System.Drawing.Size(80, 24);
			this.Label64.Text = "TxPDO7";
			// 
			// Label63
			// 
			this.Label63.CJK.Add("");
			this.Label63.FontName = "Tahoma";
			this.Label63.FontSize = 12F;
			this.Label63.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label63.GroupName = "";
			this.Label63.LayoutStrs.Add("TxPDO6");
			this.Label63.Location = new System.Drawing.Point(22, 297);
			this.Label63.Name = "Label63";
			this.Label63.NCJK.Add("TxPDO6");
			this.Label63.Size = new System.Drawing.Size(80, 24);
			this.Label63.Text = "TxPDO6";
			// 
			// Label62
			// 
			this.Label62.CJK.Add("");
			this.Label62.FontName = "Tahoma";
			this.Label62.FontSize = 12F;
			this.Label62.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label62.GroupName = "";
			this.Label62.LayoutStrs.Add("TxPDO5");
			this.Label62.Location = new System.Drawing.Point(22, 254);
			this.Label62.Name = "Label62";
			this.Label62.NCJK.Add("TxPDO5");
			this.Label62.Size = new System.Drawing.Size(80, 24);
			this.Label62.Text = "TxPDO5";
			// 
			// Label61
			// 
			this.Label61.CJK.Add("");
			this.Label61.FontName = "Tahoma";
			this.Label61.FontSize = 12F;
			this.Label61.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label61.GroupName = "";
			this.Label61.LayoutStrs.Add("TxPDO4");
			this.Label61.Location = new System.Drawing.Point(24, 211);
			this.Label61.Name = "Label61";
			this.Label61.NCJK.Add("TxPDO4");
			this.Label61.Size = new System.Drawing.Size(80, 24);
			this.Label61.Text = "TxPDO4";
			// 
			// Label60
			// 
			this.Label60.CJK.Add("");
			this.Label60.FontName = "Tahoma";
			this.Label60.FontSize = 12F;
			this.Label60.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label60.GroupName = "";
			this.Label60.LayoutStrs.Add("TxPDO3");
			this.Label60.Location = new System.Drawing.Point(24, 168);
			this.Label60.Name = "Label60";
			this.Label60.NCJK.Add("TxPDO3");
			this.Label60.Size = new System.Drawing.Size(80, 24);
			this.Label60.Text = "TxPDO3";
			// 
			// Label59
			// 
			this.Label59.CJK.Add("");
			this.Label59.FontName = "Tahoma";
			this.Label59.FontSize = 12F;
			this.Label59.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label59.GroupName = "";
			this.Label59.LayoutStrs.Add("TxPDO2");
			this.Label59.Location = new System.Drawing.Point(24, 125);
			this.Label59.Name = "Label59";
			this.Label59.NCJK.Add("TxPDO2");
			this.Label59.Size = new System.Drawing.Size(80, 24);
			this.Label59.Text = "TxPDO2";
			// 
			// Label18
			// 
			this.Label18.Back_Color = System.Drawing.Color.Yellow;
			this.Label18.CJK.Add("");
			this.Label18.FontName = "Tahoma";
			this.Label18.FontSize = 12F;
			this.Label18.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label18.Fore_Color = System.Drawing.Color.Blue;
			this.Label18.GroupName = "";
			this.Label18.LayoutStrs.Add("Slave to Master");
			this.Label18.Location = new System.Drawing.Point(540, 40);
			this.Label18.Name = "Label18";
			this.Label18.NCJK.Add("Slave to Master");
			this.Label18.Size = new System.Drawing.Size(136, 32);
			this.Label18.Text = "Slave to Master";
			this.Label18.TextAlign = ControlsLib.TextAlignment.Center;
			// 
			// Label2
			// 
			this.Label2.CJK.Add("");
			this.Label2.FontName = "Tahoma";
			this.Label2.FontSize = 12F;
			this.Label2.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label2.GroupName = "";
			this.Label2.LayoutStrs.Add("TxPDO1");
			this.Label2.Location = new System.Drawing.Point(24, 82);
			this.Label2.Name = "Label2";
			this.Label2.NCJK.Add("TxPDO1");
			this.Label2.Size = new System.Drawing.Size(80, 24);
			this.Label2.Text = "TxPDO1";
			// 
			// Label1
			// 
			this.Label1.Back_Color = System.Drawing.Color.Yellow;
			this.Label1.CJK.Add("");
			this.Label1.FontName = "Tahoma";
			this.Label1.FontSize = 14F;
			this.Label1.FontStyle = System.Drawing.FontStyle.Bold;
			this.Label1.Fore_Color = System.Drawing.Color.Blue;
			this.Label1.GroupName = "";
			this.Label1.LayoutStrs.Add("Outputs, Write - CANopen");
			this.Label1.Location = new System.Drawing.Point(24, 38);
			this.Label1.Name = "Label1";
			this.Label1.NCJK.Add("Outputs, Write - CANopen");
			this.Label1.Size = new System.Drawing.Size(274, 32);
			this.Label1.Text = "Outputs, Write - CANopen";
			// 
			// Rect1
			// 
			b.BackColor = System.Drawing.SystemColors.Control;
			b.FillColor = System.Drawing.Color.Cyan;
			b.Text = "Rect1";
			this.Rect1.Bands.Add(b);
			this.Rect1.CJK.Add("");
			this.Rect1.FontName = "Tahoma";
			this.Rect1.FontSize = 12F;
			this.Rect1.FontStyle = System.Drawing.FontStyle.Regular;
			this.Rect1.Fore_Color = System.Drawing.Color.Black;
			this.Rect1.GroupName = "";
			this.Rect1.LayoutStrs.Add("Rect1");
			this.Rect1.Location = new System.Drawing.Point(8, 22);
			this.Rect1.Name = "Rect1";
			this.Rect1.NCJK.Add("Rect1");
			this.Rect1.ResourceName = "ScreenFmRect1";
			this.Rect1.Size = new System.Drawing.Size(678, 422);
			// 
			// Button4
			// 
			this.Button4.Back_Color = System.Drawing.SystemColors.Control;
			c.BackColor = System.Drawing.SystemColors.Control;
			c.FillColor = System.Drawing.Color.Turquoise;
			c.Text = "Last";
			this.Button4.Bands.Add(c);
			this.Button4.CJK.Add("");
			this.Button4.Clicked = "GotoLastPage();\r\n";
			this.Button4.FontName = "Tahoma";
			this.Button4.FontSize = 12F;
			this.Button4.FontStyle = System.Drawing.FontStyle.Bold;
			this.Button4.GroupName = "";
			this.Button4.LayoutStrs.Add("Last");
			this.Button4.Location = new System.Drawing.Point(692, 188);
			this.Button4.m_TemplateFlag = 1;
			this.Button4.Name = "Button4";
			this.Button4.NCJK.Add("Last");
			this.Button4.ShowSelect = true;
			this.Button4.Size = new System.Drawing.Size(98, 40);
			this.Button4.Text = "Last";
			this.Button4.OnClicked+=new ControlsLib.BcBase.ClickedDelegate(Button4_Clicked);
			// 
			// Button3
			// 
			this.Button3.Back_Color = System.Drawing.SystemColors.Control;
			d.BackColor = System.Drawing.SystemColors.Control;
			d.FillColor = System.Drawing.Color.Turquoise;
			d.Text = "Prev";
			this.Button3.Bands.Add(d);
			this.Button3.CJK.Add("");
			this.Button3.Clicked = "GotoPreviousPage();\r\n";
			this.Button3.FontName = "Tahoma";
			this.Button3.FontSize = 12F;
			this.Button3.FontStyle = System.Drawing.FontStyle.Bold;
			this.Button3.GroupName = "";
			this.Button3.LayoutStrs.Add("Prev");
			this.Button3.Location = new System.Drawing.Point(692, 132);
			this.Button3.m_TemplateFlag = 1;
			this.Button3.Name = "Button3";
			this.Button3.NCJK.Add("Prev");
			this.Button3.ShowSelect = true;
			this.Button3.Size = new System.Drawing.Size(98, 40);
			this.Button3.Text = "Prev";
			this.Button3.OnClicked+=new ControlsLib.BcBase.ClickedDelegate(Button3_Clicked);
			// 
			// Button2
			// 
			this.Button2.Back_Color = System.Drawing.SystemColors.Control;
			e.BackColor = System.Drawing.SystemColors.Control;
			e.FillColor = System.Drawing.Color.Turquoise;
			e.Text = "Next";
			this.Button2.Bands.Add(e);
			this.Button2.CJK.Add("");
			this.Button2.Clicked = "GotoNextPage();\r\n";
			this.Button2.FontName = "Tahoma";
			this.Button2.FontSize = 12F;
			this.Button2.FontStyle = System.Drawing.FontStyle.Bold;
			this.Button2.GroupName = "";
			this.Button2.LayoutStrs.Add("Next");
			this.Button2.Location = new System.Drawing.Point(692, 76);
			this.Button2.m_TemplateFlag = 1;
			this.Button2.Name = "Button2";
			this.Button2.NCJK.Add("Next");
			this.Button2.ShowSelect = true;
			this.Button2.Size = new System.Drawing.Size(98, 40);
			this.Button2.Text = "Next";
			this.Button2.OnClicked+=new ControlsLib.BcBase.ClickedDelegate(Button2_Clicked);
			// 
			// Button1
			// 
			this.Button1.Back_Color = System.Drawing.SystemColors.Control;
			f.BackColor = System.Drawing.SystemColors.Control;
			f.FillColor = System.Drawing.Color.Turquoise;
			f.Text = "First";
			this.Button1.Bands.Add(f);
			this.Button1.CJK.Add("");
			this.Button1.Clicked = "GotoFirstPage();\r\n";
			this.Button1.FontName = "Tahoma";
			this.Button1.FontSize = 12F;
			this.Button1.FontStyle = System.Drawing.FontStyle.Bold;
			this.Button1.GroupName = "";
			this.Button1.LayoutStrs.Add("First");
			this.Button1.Location = new System.Drawing.Point(692, 20);
			this.Button1.m_TemplateFlag = 1;
			this.Button1.Name = "Button1";
			this.Button1.NCJK.Add("First");
			this.Button1.ShowSelect = true;
			this.Button1.Size = new System.Drawing.Size(98, 40);
			this.Button1.Text = "First";
			this.Button1.OnClicked+=new ControlsLib.BcBase.ClickedDelegate(Button1_Clicked);
			// 
			// Screen2
			// 
			this.BackColor = System.Drawing.Color.Silver;
			base.AddControl(this.TextBox1);
			base.AddControl(this.TextBox25);
			base.AddControl(this.TextBox26);
			base.AddControl(this.TextBox27);
			base.AddControl(this.TextBox28);
			base.AddControl(this.TextBox29);
			base.AddControl(this.TextBox30);
			base.AddControl(this.TextBox31);
			base.AddControl(this.TextBox32);
			base.AddControl(this.TextBox17);
			base.AddControl(this.TextBox18);
			base.AddControl(this.TextBox19);
			base.AddControl(this.TextBox20);
			base.AddControl(this.TextBox21);
			base.AddControl(this.TextBox22);
			base.AddControl(this.TextBox23);
			base.AddControl(this.TextBox24);
			base.AddControl(this.TextBox9);
			base.AddControl(this.TextBox10);
			base.AddControl(this.TextBox11);
			base.AddControl(this.TextBox12);
			base.AddControl(this.TextBox13);
			base.AddControl(this.TextBox14);
			base.AddControl(this.TextBox15);
			base.AddControl(this.TextBox16);
			base.AddControl(this.TextBox8);
			base.AddControl(this.TextBox7);
			base.AddControl(this.TextBox6);
			base.AddControl(this.TextBox5);
			base.AddControl(this.TextBox4);
			base.AddControl(this.TextBox3);
			base.AddControl(this.TextBox2);
			base.AddControl(this.Label114);
			base.AddControl(this.Label99);
			base.AddControl(this.Label100);
			base.AddControl(this.Label101);
			base.AddControl(this.Label102);
			base.AddControl(this.Label103);
			base.AddControl(this.Label104);
			base.AddControl(this.Label113);
			base.AddControl(this.Label82);
			base.AddControl(this.Label83);
			base.AddControl(this.Label84);
			base.AddControl(this.Label85);
			base.AddControl(this.Label86);
			base.AddControl(this.Label87);
			base.AddControl(this.Label88);
			base.AddControl(this.Label97);
			base.AddControl(this.Label66);
			base.AddControl(this.Label67);
			base.AddControl(this.Label68);
			base.AddControl(this.Label69);
			base.AddControl(this.Label70);
			base.AddControl(this.Label71);
			base.AddControl(this.Label72);
			base.AddControl(this.Label81);
			base.AddControl(this.Label65);
			base.AddControl(this.Label64);
			base.AddControl(this.Label63);
			base.AddControl(this.Label62);
			base.AddControl(this.Label61);
			base.AddControl(this.Label60);
			base.AddControl(this.Label59);
			base.AddControl(this.Label18);
			base.AddControl(this.Label2);
			base.AddControl(this.Label1);
			base.AddControl(this.Rect1);
			base.AddControl(this.Button4);
			base.AddControl(this.Button3);
			base.AddControl(this.Button2);
			base.AddControl(this.Button1);
			this.Name = "Screen2";
			this.PageNo = 2;
			this.Size = new System.Drawing.Size(800, 454);
			this.Template = "Screen3";
			this.ResumeLayout(false);
		}
		#endregion

		#region UserVarsAndMethods
		/// <summary>
		/// Each handler only forwards to MainForm.mainForm. That static must therefore be assigned
		/// before any button is pressed, or the call throws a NullReferenceException.
		/// </summary>
		private void Button4_Clicked()
		{
			MainForm.mainForm.Screen2Button4_Clicked();
		}

		private void Button3_Clicked()
		{
			MainForm.mainForm.Screen2Button3_Clicked();
		}

		private void Button2_Clicked()
		{
			MainForm.mainForm.Screen2Button2_Clicked();
		}

		private void Button1_Clicked()
		{
			MainForm.mainForm.Screen2Button1_Clicked();
		}
		#endregion
	}
}
