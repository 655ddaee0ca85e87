/*
 * Builds a fixed screen that shows 32 read-only analog values, each bound to a tag named
 * CANopen_Block1_0 through CANopen_Block32_0 and shown with no decimals next to an RxPDO1 to
 * RxPDO32 caption, on a cyan panel under yellow headings. Four buttons on the right (First, Prev,
 * Next, Last) forward their clicks to matching handlers on the shared main form instance.
 */
namespace GeneratedForm
{
    using System.ComponentModel;
    using System.Drawing;
    using DataStore;
    using ControlsLib;
    using System;

    public class Screen1 : ControlsLib.ScreenFm
    {
        #region Component Designer generated code
        private Label Label98;
        private Label Label99;
        private Label Label100;
        private Label Label101;
        private Label Label102;
        private Label Label103;
        private Label Label104;
        private Label Label105;
        private Label Label106;
        private Label Label107;
        private Label Label108;
        private Label Label109;
        private Label Label110;
        private Label Label111;
        private Label Label112;
        private Label Label113;
        private Label Label82;
        private Label Label83;
        private Label Label84;
        private Label Label85;
        private Label Label86;
        private Label Label87;
        private Label Label88;
        private Label Label89;
        private Label Label90;
        private Label Label91;
        private Label Label92;
        private Label Label93;
        private Label Label94;
        private Label Label95;
        private Label Label96;
        private Label Label97;
        private Label Label66;
        private Label Label67;
        private Label Label68;
        private Label Label69;
        private Label Label70;
        private Label Label71;
        private Label Label72;
        private Label Label73;
        private Label Label74;
        private Label Label75;
        private Label Label76;
        private Label Label77;
        private Label Label78;
        private Label Label79;
        private Label Label80;
        private Label Label81;
        private Label Label65;
        private Label Label64;
        private Label Label63;
        private Label Label62;
        private Label Label61;
        private Label Label60;
        private Label Label59;
        private Label Label19;
        private Label Label20;
        private Label Label21;
        private Label Label22;
        private Label Label18;
        private Label Label13;
        private Label Label12;
        private Label Label11;
        private Label Label10;
        private Label Label2;
        private Label Label1;
        private Rect Rect1;
        private Button Button4;
        private Button Button3;
        private Button Button2;
        private Button Button1;
        public Screen1() {InitializeComponent();}
        /// <summary>
        /// Values sit in a grid of four columns of eight rows, with captions at x 24, 190, 354 and
        /// 518 and values 90 to 92 pixels to their right. Row y is 80 + 43 × row, so block n lands
        /// in column (n-1)/8, row (n-1)%8; for example, block 12 gives column 1, row 3, placed at
        /// (280, 209).
        /// </summary>
        private void InitializeComponent()
        {
            BandData B = new BandData();
            BandData C = new BandData();
            BandData D = new BandData();
            BandData E = new BandData();
            BandData F = new BandData();
            this.Label98 = new Label();
            this.Label99 = new Label();
            this.Label100 = new Label();
            this.Label101 = new Label();
            this.Label102 = new Label();
            this.Label103 = new Label();
            this.Label104 = new Label();
            this.Label105 = new Label();
            this.Label106 = new Label();
            this.Label107 = new Label();
            this.Label108 = new Label();
            this.Label109 = new Label();
            this.Label110 = new Label();
            this.Label111 = new Label();
            this.Label112 = new Label();
            this.Label113 = new Label();
            this.Label82 = new Label();
            this.Label83 = new Label();
            this.Label84 = new Label();
            this.Label85 = new Label();
            this.Label86 = new Label();
            this.Label87 = new Label();
            this.Label88 = new Label();
            this.Label89 = new Label();
            this.Label90 = new Label();
            this.Label91 = new Label();
            this.Label92 = new Label();
            this.Label93 = new Label();
            this.Label94 = new Label();
            this.Label95 = new Label();
            this.Label96 = new Label();
            this.Label97 = new Label();
            this.Label66 = new Label();
            this.Label67 = new Label();
            this.Label68 = new Label();
            this.Label69 = new Label();
            this.Label70 = new Label();
            this.Label71 = new Label();
            this.Label72 = new Label();
            this.Label73 = new Label();
            this.Label74 = new Label();
            this.Label75 = new Label();
            this.Label76 = new Label();
            this.Label77 = new Label();
            this.Label78 = new Label();
            this.Label79 = new Label();
            this.Label80 = new Label();
            this.Label81 = new Label();
            this.Label65 = new Label();
            this.Label64 = new Label();
            this.Label63 = new Label();
            this.Label62 = new Label();
            this.Label61 = new Label();
            this.Label60 = new Label();
            this.Label59 = new Label();
            this.Label19 = new Label();
            this.Label20 = new Label();
            this.Label21 = new Label();
            this.Label22 = new Label();
            this.Label18 = new Label();
            this.Label13 = new Label();
            this.Label12 = new Label();
            this.Label11 = new Label();
            this.Label10 = new Label();
            this.Label2 = new Label();
            this.Label1 = new Label();
            this.Rect1 = new Rect();
            this.Button4 = new Button();
            this.Button3 = new Button();
            this.Button2 = new Button();
            this.Button1 = new Button();
            this.SuspendLayout();
            // 
            // Label98
            // 
            this.Label98.CJK.Add("");
            this.Label98.FontName = "Tahoma";
            this.Label98.FontSize = 12;
            this.Label98.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label98.GroupName = "";
            this.Label98.LayoutStrs.Add("RxPDO32");
            this.Label98.Location = new global::System.Drawing.Point(518, 381);
            this.Label98.Name = "Label98";
            this.Label98.NCJK.Add("RxPDO32");
            this.Label98.Size = new global::System.Drawing.Size(86, 24);
            this.Label98.Text = "RxPDO32";
            // 
            // Label99
            // 
            this.Label99.CJK.Add("");
            this.Label99.FontName = "Tahoma";
            this.Label99.FontSize = 12;
            this.Label99.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label99.GroupName = "";
            this.Label99.LayoutStrs.Add("RxPDO31");
            this.Label99.Location = new global::System.Drawing.Point(516, 338);
            this.Label99.Name = "Label99";
            this.Label99.NCJK.Add("RxPDO31");
            this.Label99.Size = new global::System.Drawing.Size(86, 24);
            this.Label99.Text = "RxPDO31";
            // 
            // Label100
            // 
            this.Label100.CJK.Add("");
            this.Label100.FontName = "Tahoma";
            this.Label100.FontSize = 12;
            this.Label100.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label100.GroupName = "";
            this.Label100.LayoutStrs.Add("RxPDO30");
            this.Label100.Location = new global::System.Drawing.Point(516, 295);
            this.Label100.Name = "Label100";
            this.Label100.NCJK.Add("RxPDO30");
            this.Label100.Size = new global::System.Drawing.Size(86, 24);
            this.Label100.Text = "RxPDO30";
            // 
            // Label101
            // 
            this.Label101.CJK.Add("");
            this.Label101.FontName = "Tahoma";
            this.Label101.FontSize = 12;
            this.Label101.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label101.GroupName = "";
            this.Label101.LayoutStrs.Add("RxPDO29");
            this.Label101.Location = new global::System.Drawing.Point(516, 252);
            this.Label101.Name = "Label101";
            this.Label101.NCJK.Add("RxPDO29");
            this.Label101.Size = new global::System.Drawing.Size(86, 24);
            this.Label101.Text = "RxPDO29";
            // 
            // Label102
            // 
            this.Label102.CJK.Add("");
            this.Label102.FontName = "Tahoma";
            this.Label102.FontSize = 12;
            this.Label102.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label102.GroupName = "";
            this.Label102.LayoutStrs.Add("RxPDO28");
            this.Label102.Location = new global::System.Drawing.Point(518, 209);
            this.Label102.Name = "Label102";
            this.Label102.NCJK.Add("RxPDO28");
            this.Label102.Size = new global::System.Drawing.Size(86, 24);
            this.Label102.Text = "RxPDO28";
            // 
            // Label103
            // 
            this.Label103.CJK.Add("");
            this.Label103.FontName = "Tahoma";
            this.Label103.FontSize = 12;
            this.Label103.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label103.GroupName = "";
            this.Label103.LayoutStrs.Add("RxPDO27");
            this.Label103.Location = new global::System.Drawing.Point(518, 166);
            this.Label103.Name = "Label103";
            this.Label103.NCJK.Add("RxPDO27");
            this.Label103.Size = new global::System.Drawing.Size(86, 24);
            this.Label103.Text = "RxPDO27";
            // 
            // Label104
            // 
            this.Label104.CJK.Add("");
            this.Label104.FontName = "Tahoma";
            this.Label104.FontSize = 12;
            this.Label104.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label104.GroupName = "";
            this.Label104.LayoutStrs.Add("RxPDO26");
            this.Label104.Location = new global::System.Drawing.Point(518, 123);
            this.Label104.Name = "Label104";
            this.Label104.NCJK.Add("RxPDO26");
            this.Label104.Size = new global::System.Drawing.Size(86, 24);
            this.Label104.Text = "RxPDO26";
            // 
            // Label105
            // 
            this.Label105._TagBinding = new ControlsLib.BindingClass("CANopen_Block32_0",((int)(0)));
            this.Label105.Back_Color = global::System.Drawing.Color.White;
            this.Label105.CJK.Add("");
            this.Label105.CJK.Add("");
            this.Label105.Decimal = 0;
            this.Label105.FontName = "Tahoma";
            this.Label105.FontSize = 12;
            this.Label105.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label105.GroupName = "";
            this.Label105.LayoutStrs.Add("Label1");
            this.Label105.LayoutStrs.Add("3");
            this.Label105.Location = new global::System.Drawing.Point(608, 381);
            this.Label105.Name = "Label105";
            this.Label105.NCJK.Add("Label1");
            this.Label105.NCJK.Add("3");
            this.Label105.Size = new global::System.Drawing.Size(66, 24);
            this.Label105.TagBinding = "CANopen_Block32_0";
            this.Label105.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label105.Text = "Label13";
            // 
            // Label106
            // 
            this.Label106._TagBinding = new ControlsLib.BindingClass("CANopen_Block31_0",((int)(0)));
            this.Label106.Back_Color = global::System.Drawing.Color.White;
            this.Label106.CJK.Add("");
            this.Label106.CJK.Add("");
            this.Label106.Decimal = 0;
            this.Label106.FontName = "Tahoma";
            this.Label106.FontSize = 12;
            this.Label106.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label106.GroupName = "";
            this.Label106.LayoutStrs.Add("Label1");
            this.Label106.LayoutStrs.Add("2");
            this.Label106.Location = new global::System.Drawing.Point(608, 338);
            this.Label106.Name = "Label106";
            this.Label106.NCJK.Add("Label1");
            this.Label106.NCJK.Add("2");
            this.Label106.Size = new global::System.Drawing.Size(66, 24);
            this.Label106.TagBinding = "CANopen_Block31_0";
            this.Label106.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label106.Text = "Label12";
            // 
            // Label107
            // 
            this.Label107._TagBinding = new ControlsLib.BindingClass("CANopen_Block30_0",((int)(0)));
            this.Label107.Back_Color = global::System.Drawing.Color.White;
            this.Label107.CJK.Add("");
            this.Label107.CJK.Add("");
            this.Label107.Decimal = 0;
            this.Label107.FontName = "Tahoma";
            this.Label107.FontSize = 12;
            this.Label107.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label107.GroupName = "";
            this.Label107.LayoutStrs.Add("Label1");
            this.Label107.LayoutStrs.Add("1");
            this.Label107.Location = new global::System.Drawing.Point(608, 295);
            this.Label107.Name = "Label107";
            this.Label107.NCJK.Add("Label1");
            this.Label107.NCJK.Add("1");
            this.Label107.Size = new global::System.Drawing.Size(66, 24);
            this.Label107.TagBinding = "CANopen_Block30_0";
            this.Label107.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label107.Text = "Label11";
            // 
            // Label108
            // 
            this.Label108._TagBinding = new ControlsLib.BindingClass("CANopen_Block29_0",((int)(0)));
            this.Label108.Back_Color = global::System.Drawing.Color.White;
            this.Label108.CJK.Add("");
            this.Label108.CJK.Add("");
            this.Label108.Decimal = 0;
            this.Label108.FontName = "Tahoma";
            this.Label108.FontSize = 12;
            this.Label108.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label108.GroupName = "";
            this.Label108.LayoutStrs.Add("Label1");
            this.Label108.LayoutStrs.Add("0");
            this.Label108.Location = new global::System.Drawing.Point(608, 252);
            this.Label108.Name = "Label108";
            this.Label108.NCJK.Add("Label1");
            this.Label108.NCJK.Add("0");
            this.Label108.Size = new global::System.Drawing.Size(66, 24);
            this.Label108.TagBinding = "CANopen_Block29_0";
            this.Label108.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label108.Text = "Label10";
            // 
            // Label109
            // 
            this.Label109._TagBinding = new ControlsLib.BindingClass("CANopen_Block28_0",((int)(0)));
            this.Label109.Back_Color = global::System.Drawing.Color.White;
            this.Label109.CJK.Add("");
            this.Label109.CJK.Add("");
            this.Label109.Decimal = 0;
            this.Label109.FontName = "Tahoma";
            this.Label109.FontSize = 12;
            this.Label109.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label109.GroupName = "";
            this.Label109.LayoutStrs.Add("Label1");
            this.Label109.LayoutStrs.Add("3");
            this.Label109.Location = new global::System.Drawing.Point(608, 209);
            this.Label109.Name = "Label109";
            this.Label109.NCJK.Add("Label1");
            this.Label109.NCJK.Add("3");
            this.Label109.Size = new global::System.Drawing.Size(66, 24);
            this.Label109.TagBinding = "CANopen_Block28_0";
            this.Label109.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label109.Text = "Label13";
            // 
            // Label110
            // 
            this.Label110._TagBinding = new ControlsLib.BindingClass("CANopen_Block27_0",((int)(0)));
            this.Label110.Back_Color = global::System.Drawing.Color.White;
            this.Label110.CJK.Add("");
            this.Label110.CJK.Add("");
            this.Label110.Decimal = 0;
            this.Label110.FontName = "Tahoma";
            this.Label110.FontSize = 12;
            this.Label110.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label110.GroupName = "";
            this.Label110.LayoutStrs.Add("Label1");
            this.Label110.LayoutStrs.Add("2");
            this.Label110.Location = new global::System.Drawing.Point(608, 166);
            this.Label110.Name = "Label110";
            this.Label110.NCJK.Add("Label1");
            this.Label110.NCJK.Add("2");
            this.Label110.Size = new global::System.Drawing.Size(66, 24);
            this.Label110.TagBinding = "CANopen_Block27_0";
            this.Label110.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label110.Text = "Label12";
            // 
            // Label111
            // 
            this.Label111._TagBinding = new ControlsLib.BindingClass("CANopen_Block26_0",((int)(0)));
            this.Label111.Back_Color = global::System.Drawing.Color.White;
            this.Label111.CJK.Add("");
            this.Label111.CJK.Add("");
            this.Label111.Decimal = 0;
            this.Label111.FontName = "Tahoma";
            this.Label111.FontSize = 12;
            this.Label111.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label111.GroupName = "";
            this.Label111.LayoutStrs.Add("Label1");
            this.Label111.LayoutStrs.Add("1");
            this.Label111.Location = new global::System.Drawing.Point(608, 123);
            this.Label111.Name = "Label111";
            this.Label111.NCJK.Add("Label1");
            this.Label111.NCJK.Add("1");
            this.Label111.Size = new global::System.Drawing.Size(66, 24);
            this.Label111.TagBinding = "CANopen_Block26_0";
            this.Label111.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label111.Text = "Label11";
            // 
            // Label112
            // 
            this.Label112._TagBinding = new ControlsLib.BindingClass("CANopen_Block25_0",((int)(0)));
            this.Label112.Back_Color = global::System.Drawing.Color.White;
            this.Label112.CJK.Add("");
            this.Label112.CJK.Add("");
            this.Label112.Decimal = 0;
            this.Label112.FontName = "Tahoma";
            this.Label112.FontSize = 12;
            this.Label112.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label112.GroupName = "";
            this.Label112.LayoutStrs.Add("Label1");
            this.Label112.LayoutStrs.Add("0");
            this.Label112.Location = new global::System.Drawing.Point(608, 80);
            this.Label112.Name = "Label112";
            this.Label112.NCJK.Add("Label1");
            this.Label112.NCJK.Add("0");
            this.Label112.Size = new global::System.Drawing.Size(66, 24);
            this.Label112.TagBinding = "CANopen_Block25_0";
            this.Label112.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label112.Text = "Label10";
            // 
            // Label113
            // 
            this.Label113.CJK.Add("");
            this.Label113.FontName = "Tahoma";
            this.Label113.FontSize = 12;
            this.Label113.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label113.GroupName = "";
            this.Label113.LayoutStrs.Add("RxPDO25");
            this.Label113.Location = new global::System.Drawing.Point(518, 80);
            this.Label113.Name = "Label113";
            this.Label113.NCJK.Add("RxPDO25");
            this.Label113.Size = new global::System.Drawing.Size(86, 24);
            this.Label113.Text = "RxPDO25";
            // 
            // Label82
            // 
            this.Label82.CJK.Add("");
            this.Label82.FontName = "Tahoma";
            this.Label82.FontSize = 12;
            this.Label82.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label82.GroupName = "";
            this.Label82.LayoutStrs.Add("RxPDO24");
            this.Label82.Location = new global::System.Drawing.Point(354, 381);
            this.Label82.Name = "Label82";
            this.Label82.NCJK.Add("RxPDO24");
            this.Label82.Size = new global::System.Drawing.Size(86, 24);
            this.Label82.Text = "RxPDO24";
            // 
            // Label83
            // 
            this.Label83.CJK.Add("");
            this.Label83.FontName = "Tahoma";
            this.Label83.FontSize = 12;
            this.Label83.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label83.GroupName = "";
            this.Label83.LayoutStrs.Add("RxPDO23");
            this.Label83.Location = new global::System.Drawing.Point(352, 338);
            this.Label83.Name = "Label83";
            this.Label83.NCJK.Add("RxPDO23");
            this.Label83.Size = new global::System.Drawing.Size(86, 24);
            this.Label83.Text = "RxPDO23";
            // 
            // Label84
            // 
            this.Label84.CJK.Add("");
            this.Label84.FontName = "Tahoma";
            this.Label84.FontSize = 12;
            this.Label84.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label84.GroupName = "";
            this.Label84.LayoutStrs.Add("RxPDO22");
            this.Label84.Location = new global::System.Drawing.Point(352, 295);
            this.Label84.Name = "Label84";
            this.Label84.NCJK.Add("RxPDO22");
            this.Label84.Size = new global::System.Drawing.Size(86, 24);
            this.Label84.Text = "RxPDO22";
            // 
            // Label85
            // 
            this.Label85.CJK.Add("");
            this.Label85.FontName = "Tahoma";
            this.Label85.FontSize = 12;
            this.Label85.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label85.GroupName = "";
            this.Label85.LayoutStrs.Add("RxPDO21");
            this.Label85.Location = new global::System.Drawing.Point(352, 252);
            this.Label85.Name = "Label85";
            this.Label85.NCJK.Add("RxPDO21");
            this.Label85.Size = new global::System.Drawing.Size(86, 24);
            this.Label85.Text = "RxPDO21";
            // 
            // Label86
            // 
            this.Label86.CJK.Add("");
            this.Label86.FontName = "Tahoma";
            this.Label86.FontSize = 12;
            this.Label86.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label86.GroupName = "";
            this.Label86.LayoutStrs.Add("RxPDO20");
            this.Label86.Location = new global::System.Drawing.Point(354, 209);
            this.Label86.Name = "Label86";
            this.Label86.NCJK.Add("RxPDO20");
            this.Label86.Size = new global::System.Drawing.Size(86, 24);
            this.Label86.Text = "RxPDO20";
            // 
            // Label87
            // 
            this.Label87.CJK.Add("");
            this.Label87.FontName = "Tahoma";
            this.Label87.FontSize = 12;
            this.Label87.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label87.GroupName = "";
            this.Label87.LayoutStrs.Add("RxPDO19");
            this.Label87.Location = new global::System.Drawing.Point(354, 166);
            this.Label87.Name = "Label87";
            this.Label87.NCJK.Add("RxPDO19");
            this.Label87.Size = new global::System.Drawing.Size(86, 24);
            this.Label87.Text = "RxPDO19";
            // 
            // Label88
            // 
            this.Label88.CJK.Add("");
            this.Label88.FontName = "Tahoma";
            this.Label88.FontSize = 12;
            this.Label88.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label88.GroupName = "";
            this.Label88.LayoutStrs.Add("RxPDO18");
            this.Label88.Location = new global::System.Drawing.Point(354, 123);
            this.Label88.Name = "Label88";
            this.Label88.NCJK.Add("RxPDO18");
            this.Label88.Size = new global::System.Drawing.Size(86, 24);
            this.Label88.Text = "RxPDO18";
            // 
            // Label89
            // 
            this.Label89._TagBinding = new ControlsLib.BindingClass("CANopen_Block24_0",((int)(0)));
            this.Label89.Back_Color = global::System.Drawing.Color.White;
            this.Label89.CJK.Add("");
            this.Label89.CJK.Add("");
            this.Label89.Decimal = 0;
            this.Label89.FontName = "Tahoma";
            this.Label89.FontSize = 12;
            this.Label89.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label89.GroupName = "";
            this.Label89.LayoutStrs.Add("Label1");
            this.Label89.LayoutStrs.Add("3");
            this.Label89.Location = new global::System.Drawing.Point(444, 381);
            this.Label89.Name = "Label89";
            this.Label89.NCJK.Add("Label1");
            this.Label89.NCJK.Add("3");
            this.Label89.Size = new global::System.Drawing.Size(66, 24);
            this.Label89.TagBinding = "CANopen_Block24_0";
            this.Label89.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label89.Text = "Label13";
            // 
            // Label90
            // 
            this.Label90._TagBinding = new ControlsLib.BindingClass("CANopen_Block23_0",((int)(0)));
            this.Label90.Back_Color = global::System.Drawing.Color.White;
            this.Label90.CJK.Add("");
            this.Label90.CJK.Add("");
            this.Label90.Decimal = 0;
            this.Label90.FontName = "Tahoma";
            this.Label90.FontSize = 12;
            this.Label90.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label90.GroupName = "";
            this.Label90.LayoutStrs.Add("Label1");
            this.Label90.LayoutStrs.Add("2");
            this.Label90.Location = new global::System.Drawing.Point(444, 338);
            this.Label90.Name = "Label90";
            this.Label90.NCJK.Add("Label1");
            this.Label90.NCJK.Add("2");
            this.Label90.Size = new global::System.Drawing.Size(66, 24);
            this.Label90.TagBinding = "CANopen_Block23_0";
            this.Label90.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label90.Text = "Label12";
            // 
            // Label91
            // 
            this.Label91._TagBinding = new ControlsLib.BindingClass("CANopen_Block22_0",((int)(0)));
            this.Label91.Back_Color = global::System.Drawing.Color.White;
            this.Label91.CJK.Add("");
            this.Label91.CJK.Add("");
            this.Label91.Decimal = 0;
            this.Label91.FontName = "Tahoma";
            this.Label91.FontSize = 12;
            this.Label91.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label91.GroupName = "";
            this.Label91.LayoutStrs.Add("Label1");
            this.Label91.LayoutStrs.Add("1");
            this.Label91.Location = new global::System.Drawing.Point(444, 295);
            this.Label91.Name = "Label91";
            this.Label91.NCJK.Add("Label1");
            this.Label91.NCJK.Add("1");
            this.Label91.Size = new global::System.Drawing.Size(66, 24);
            this.Label91.TagBinding = "CANopen_Block22_0";
            this.Label91.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label91.Text = "Label11";
            // 
            // Label92
            // 
            this.Label92._TagBinding = new ControlsLib.BindingClass("CANopen_Block21_0",((int)(0)));
            this.Label92.Back_Color = global::System.Drawing.Color.White;
            this.Label92.CJK.Add("");
            this.Label92.CJK.Add("");
            this.Label92.Decimal = 0;
            this.Label92.FontName = "Tahoma";
            this.Label92.FontSize = 12;
            this.Label92.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label92.GroupName = "";
            this.Label92.LayoutStrs.Add("Label1");
            this.Label92.LayoutStrs.Add("0");
            this.Label92.Location = new global::System.Drawing.Point(444, 252);
            this.Label92.Name = "Label92";
            this.Label92.NCJK.Add("Label1");
            this.Label92.NCJK.Add("0");
            this.Label92.Size = new global::System.Drawing.Size(66, 24);
            this.Label92.TagBinding = "CANopen_Block21_0";
            this.Label92.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label92.Text = "Label10";
            // 
            // Label93
            // 
            this.Label93._TagBinding = new ControlsLib.BindingClass("CANopen_Block20_0",((int)(0)));
            this.Label93.Back_Color = global::System.Drawing.Color.White;
            this.Label93.CJK.Add("");
            this.Label93.CJK.Add("");
            this.Label93.Decimal = 0;
            this.Label93.FontName = "Tahoma";
            this.Label93.FontSize = 12;
            this.Label93.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label93.GroupName = "";
            this.Label93.LayoutStrs.Add("Label1");
            this.Label93.LayoutStrs.Add("3");
            this.Label93.Location = new global::System.Drawing.Point(444, 209);
            this.Label93.Name = "Label93";
            this.Label93.NCJK.Add("Label1");
            this.Label93.NCJK.Add("3");
            this.Label93.Size = new global::System.Drawing.Size(66, 24);
            this.Label93.TagBinding = "CANopen_Block20_0";
            this.Label93.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label93.Text = "Label13";
            // 
            // Label94
            // 
            this.Label94._TagBinding = new ControlsLib.BindingClass("CANopen_Block19_0",((int)(0)));
            this.Label94.Back_Color = global::System.Drawing.Color.White;
            this.Label94.CJK.Add("");
            this.Label94.CJK.Add("");
            this.Label94.Decimal = 0;
            this.Label94.FontName = "Tahoma";
            this.Label94.FontSize = 12;
            this.Label94.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label94.GroupName = "";
            this.Label94.LayoutStrs.Add("Label1");
            this.Label94.LayoutStrs.Add("2");
            this.Label94.Location = new global::System.Drawing.Point(444, 166);
            this.Label94.Name = "Label94";
            this.Label94.NCJK.Add("Label1");
            this.Label94.NCJK.Add("2");
            this.Label94.Size = new global::System.Drawing.Size(66, 24);
            this.Label94.TagBinding = "CANopen_Block19_0";
            this.Label94.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label94.Text = "Label12";
            // 
            // Label95
            // 
            this.Label95._TagBinding = new ControlsLib.BindingClass("CANopen_Block18_0",((int)(0)));
            this.Label95.Back_Color = global::System.Drawing.Color.White;
            this.Label95.CJK.Add("");
            this.Label95.CJK.Add("");
            this.Label95.Decimal = 0;
            this.Label95.FontName = "Tahoma";
            this.Label95.FontSize = 12;
            this.Label95.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label95.GroupName = "";
            this.Label95.LayoutStrs.Add("Label1");
            this.Label95.LayoutStrs.Add("1");
            this.Label95.Location = new global::System.Drawing.Point(444, 123);
            this.Label95.Name = "Label95";
            this.Label95.NCJK.Add("Label1");
            this.Label95.NCJK.Add("1");
            this.Label95.Size = new global::System.Drawing.Size(66, 24);
            this.Label95.TagBinding = "CANopen_Block18_0";
            this.Label95.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label95.Text = "Label11";
            // 
            // Label96
            // 
            this.Label96._TagBinding = new ControlsLib.BindingClass("CANopen_Block17_0",((int)(0)));
            this.Label96.Back_Color = global::System.Drawing.Color.White;
            this.Label96.CJK.Add("");
            this.Label96.CJK.Add("");
            this.Label96.Decimal = 0;
            this.Label96.FontName = "Tahoma";
            this.Label96.FontSize = 12;
            this.Label96.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label96.GroupName = "";
            this.Label96.LayoutStrs.Add("Label1");
            this.Label96.LayoutStrs.Add("0");
            this.Label96.Location = new global::System.Drawing.Point(444, 80);
            this.Label96.Name = "Label96";
            this.Label96.NCJK.Add("Label1");
            this.Label96.NCJK.Add("0");
            this.Label96.Size = new global::System.Drawing.Size(66, 24);
            this.Label96.TagBinding = "CANopen_Block17_0";
            this.Label96.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label96.Text = "Label10";
            // 
            // Label97
            // 
            this.Label97.CJK.Add("");
            this.Label97.FontName = "Tahoma";
            this.Label97.FontSize = 12;
            this.Label97.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label97.GroupName = "";
            this.Label97.LayoutStrs.Add("RxPDO17");
            this.Label97.Location = new global::System.Drawing.Point(354, 80);
            this.Label97.Name = "Label97";
            this.Label97.NCJK.Add("RxPDO17");
            this.Label97.Size = new global::System.Drawing.Size(86, 24);
            this.Label97.Text = "RxPDO17";
            // 
            // Label66
            // 
            this.Label66.CJK.Add("");
            this.Label66.FontName = "Tahoma";
            this.Label66.FontSize = 12;
            this.Label66.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label66.GroupName = "";
            this.Label66.LayoutStrs.Add("RxPDO16");
            this.Label66.Location = new global::System.Drawing.Point(190, 381);
            this.Label66.Name = "Label66";
            this.Label66.NCJK.Add("RxPDO16");
            this.Label66.Size = new global::System.Drawing.Size(86, 24);
            this.Label66.Text = "RxPDO16";
            // 
            // Label67
            // 
            this.Label67.CJK.Add("");
            this.Label67.FontName = "Tahoma";
            this.Label67.FontSize = 12;
            this.Label67.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label67.GroupName = "";
            this.Label67.LayoutStrs.Add("RxPDO15");
            this.Label67.Location = new global::System.Drawing.Point(188, 338);
            this.Label67.Name = "Label67";
            this.Label67.NCJK.Add("RxPDO15");
            this.Label67.Size = new global::System.Drawing.Size(86, 24);
            this.Label67.Text = "RxPDO15";
            // 
            // Label68
            // 
            this.Label68.CJK.Add("");
            this.Label68.FontName = "Tahoma";
            this.Label68.FontSize = 12;
            this.Label68.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label68.GroupName = "";
            this.Label68.LayoutStrs.Add("RxPDO14");
            this.Label68.Location = new global::System.Drawing.Point(188, 295);
            this.Label68.Name = "Label68";
            this.Label68.NCJK.Add("RxPDO14");
            this.Label68.Size = new global::System.Drawing.Size(86, 24);
            this.Label68.Text = "RxPDO14";
            // 
            // Label69
            // 
            this.Label69.CJK.Add("");
            this.Label69.FontName = "Tahoma";
            this.Label69.FontSize = 12;
            this.Label69.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label69.GroupName = "";
            this.Label69.LayoutStrs.Add("RxPDO13");
            this.Label69.Location = new global::System.Drawing.Point(188, 252);
            this.Label69.Name = "Label69";
            this.Label69.NCJK.Add("RxPDO13");
            this.Label69.Size = new global::System.Drawing.Size(86, 24);
            this.Label69.Text = "RxPDO13";
            // 
            // Label70
            // 
            this.Label70.CJK.Add("");
            this.Label70.FontName = "Tahoma";
            this.Label70.FontSize = 12;
            this.Label70.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label70.GroupName = "";
            this.Label70.LayoutStrs.Add("RxPDO12");
            this.Label70.Location = new global::System.Drawing.Point(190, 209);
            this.Label70.Name = "Label70";
            this.Label70.NCJK.Add("RxPDO12");
            this.Label70.Size = new global::System.Drawing.Size(86, 24);
            this.Label70.Text = "RxPDO12";
            // 
            // Label71
            // 
            this.Label71.CJK.Add("");
            this.Label71.FontName = "Tahoma";
            this.Label71.FontSize = 12;
            this.Label71.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label71.GroupName = "";
            this.Label71.LayoutStrs.Add("RxPDO11");
            this.Label71.Location = new global::System.Drawing.Point(190, 166);
            this.Label71.Name = "Label71";
            this.Label71.NCJK.Add("RxPDO11");
            this.Label71.Size = new global::System.Drawing.Size(86, 24);
            this.Label71.Text = "RxPDO11";
            // 
            // Label72
            // 
            this.Label72.CJK.Add("");
            this.Label72.FontName = "Tahoma";
            this.Label72.FontSize = 12;
            this.Label72.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label72.GroupName = "";
            this.Label72.LayoutStrs.Add("RxPDO10");
            this.Label72.Location = new global::System.Drawing.Point(190, 123);
            this.Label72.Name = "Label72";
            this.Label72.NCJK.Add("RxPDO10");
            this.Label72.Size = new global::System.Drawing.Size(86, 24);
            this.Label72.Text = "RxPDO10";
            // 
            // Label73
            // 
            this.Label73._TagBinding = new ControlsLib.BindingClass("CANopen_Block16_0",((int)(0)));
            this.Label73.Back_Color = global::System.Drawing.Color.White;
            this.Label73.CJK.Add("");
            this.Label73.CJK.Add("");
            this.Label73.Decimal = 0;
            this.Label73.FontName = "Tahoma";
            this.Label73.FontSize = 12;
            this.Label73.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label73.GroupName = "";
            this.Label73.LayoutStrs.Add("Label1");
            this.Label73.LayoutStrs.Add("3");
            this.Label73.Location = new global::System.Drawing.Point(280, 381);
            this.Label73.Name = "Label73";
            this.Label73.NCJK.Add("Label1");
            this.Label73.NCJK.Add("3");
            this.Label73.Size = new global::System.Drawing.Size(66, 24);
            this.Label73.TagBinding = "CANopen_Block16_0";
            this.Label73.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label73.Text = "Label13";
            // 
            // Label74
            // 
            this.Label74._TagBinding = new ControlsLib.BindingClass("CANopen_Block15_0",((int)(0)));
            this.Label74.Back_Color = global::System.Drawing.Color.White;
            this.Label74.CJK.Add("");
            this.Label74.CJK.Add("");
            this.Label74.Decimal = 0;
            this.Label74.FontName = "Tahoma";
            this.Label74.FontSize = 12;
            this.Label74.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label74.GroupName = "";
            this.Label74.LayoutStrs.Add("Label1");
            this.Label74.LayoutStrs.Add("2");
            this.Label74.Location = new global::System.Drawing.Point(280, 338);
            this.Label74.Name = "Label74";
            this.Label74.NCJK.Add("Label1");
            this.Label74.NCJK.Add("2");
            this.Label74.Size = new global::System.Drawing.Size(66, 24);
            this.Label74.TagBinding = "CANopen_Block15_0";
            this.Label74.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label74.Text = "Label12";
            // 
            // Label75
            // 
            this.Label75._TagBinding = new ControlsLib.BindingClass("CANopen_Block14_0",((int)(0)));
            this.Label75.Back_Color = global::System.Drawing.Color.White;
            this.Label75.CJK.Add("");
            this.Label75.CJK.Add("");
            this.Label75.Decimal = 0;
            this.Label75.FontName = "Tahoma";
            this.Label75.FontSize = 12;
            this.Label75.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label75.GroupName = "";
            this.Label75.LayoutStrs.Add("Label1");
            this.Label75.LayoutStrs.Add("1");
            this.Label75.Location = new global::System.Drawing.Point(280, 295);
            this.Label75.Name = "Label75";
            this.Label75.NCJK.Add("Label1");
            this.Label75.NCJK.Add("1");
            this.Label75.Size = new global::System.Drawing.Size(66, 24);
            this.Label75.TagBinding = "CANopen_Block14_0";
            this.Label75.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label75.Text = "Label11";
            // 
            // Label76
            // 
            this.Label76._TagBinding = new ControlsLib.BindingClass("CANopen_Block13_0",((int)(0)));
            this.Label76.Back_Color = global::System.Drawing.Color.White;
            this.Label76.CJK.Add("");
            this.Label76.CJK.Add("");
            this.Label76.Decimal = 0;
            this.Label76.FontName = "Tahoma";
            this.Label76.FontSize = 12;
            this.Label76.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label76.GroupName = "";
            this.Label76.LayoutStrs.Add("Label1");
            this.Label76.LayoutStrs.Add("0");
            this.Label76.Location = new global::System.Drawing.Point(280, 252);
            this.Label76.Name = "Label76";
            this.Label76.NCJK.Add("Label1");
            this.Label76.NCJK.Add("0");
            this.Label76.Size = new global::System.Drawing.Size(66, 24);
            this.Label76.TagBinding = "CANopen_Block13_0";
            this.Label76.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label76.Text = "Label10";
            // 
            // Label77
            // 
            this.Label77._TagBinding = new ControlsLib.BindingClass("CANopen_Block12_0",((int)(0)));
            this.Label77.Back_Color = global::System.Drawing.Color.White;
            this.Label77.CJK.Add("");
            this.Label77.CJK.Add("");
            this.Label77.Decimal = 0;
            this.Label77.FontName = "Tahoma";
            this.Label77.FontSize = 12;
            this.Label77.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label77.GroupName = "";
            this.Label77.LayoutStrs.Add("Label1");
            this.Label77.LayoutStrs.Add("3");
            this.Label77.Location = new global::System.Drawing.Point(280, 209);
            this.Label77.Name = "Label77";
            this.Label77.NCJK.Add("Label1");
            this.Label77.NCJK.Add("3");
            this.Label77.Size = new global::System.Drawing.Size(66, 24);
            this.Label77.TagBinding = "CANopen_Block12_0";
            this.Label77.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label77.Text = "Label13";
            // 
            // Label78
            // 
            this.Label78._TagBinding = new ControlsLib.BindingClass("CANopen_Block11_0",((int)(0)));
            this.Label78.Back_Color = global::System.Drawing.Color.White;
            this.Label78.CJK.Add("");
            this.Label78.CJK.Add("");
            this.Label78.Decimal = 0;
            this.Label78.FontName = "Tahoma";
            this.Label78.FontSize = 12;
            this.Label78.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label78.GroupName = "";
            this.Label78.LayoutStrs.Add("Label1");
            this.Label78.LayoutStrs.Add("2");
            this.Label78.Location = new global::System.Drawing.Point(280, 166);
            this.Label78.Name = "Label78";
            this.Label78.NCJK.Add("Label1");
            this.Label78.NCJK.Add("2");
            this.Label78.Size = new global::System.Drawing.Size(66, 24);
            this.Label78.TagBinding = "CANopen_Block11_0";
            this.Label78.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label78.Text = "Label12";
            // 
            // Label79
            // 
            this.Label79._TagBinding = new ControlsLib.BindingClass("CANopen_Block10_0",((int)(0)));
            this.Label79.Back_Color = global::System.Drawing.Color.White;
            this.Label79.CJK.Add("");
            this.Label79.CJK.Add("");
            this.Label79.Decimal = 0;
            this.Label79.FontName = "Tahoma";
            this.Label79.FontSize = 12;
            this.Label79.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label79.GroupName = "";
            this.Label79.LayoutStrs.Add("Label1");
            this.Label79.LayoutStrs.Add("1");
            this.Label79.Location = new global::System.Drawing.Point(280, 123);
            this.Label79.Name = "Label79";
            this.Label79.NCJK.Add("Label1");
            this.Label79.NCJK.Add("1");
            this.Label79.Size = new global::System.Drawing.Size(66, 24);
            this.Label79.TagBinding = "CANopen_Block10_0";
            this.Label79.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label79.Text = "Label11";
            // 
            // Label80
            // 
            this.Label80._TagBinding = new ControlsLib.BindingClass("CANopen_Block9_0",((int)(0)));
            this.Label80.Back_Color = global::System.Drawing.Color.White;
            this.Label80.CJK.Add("");
            this.Label80.CJK.Add("");
            this.Label80.Decimal = 0;
            this.Label80.FontName = "Tahoma";
            this.Label80.FontSize = 12;
            this.Label80.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label80.GroupName = "";
            this.Label80.LayoutStrs.Add("Label1");
            this.Label80.LayoutStrs.Add("0");
            this.Label80.Location = new global::System.Drawing.Point(280, 80);
            this.Label80.Name = "Label80";
            this.Label80.NCJK.Add("Label1");
            this.Label80.NCJK.Add("0");
            this.Label80.Size = new global::System.Drawing.Size(66, 24);
            this.Label80.TagBinding = "CANopen_Block9_0";
            this.Label80.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label80.Text = "Label10";
            // 
            // Label81
            // 
            this.Label81.CJK.Add("");
            this.Label81.FontName = "Tahoma";
            this.Label81.FontSize = 12;
            this.Label81.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label81.GroupName = "";
            this.Label81.LayoutStrs.Add("RxPDO9");
            this.Label81.Location = new global::System.Drawing.Point(190, 80);
            this.Label81.Name = "Label81";
            this.Label81.NCJK.Add("RxPDO9");
            this.Label81.Size = new global::System.Drawing.Size(86, 24);
            this.Label81.Text = "RxPDO9";
            // 
            // Label65
            // 
            this.Label65.CJK.Add("");
            this.Label65.FontName = "Tahoma";
            this.Label65.FontSize = 12;
            this.Label65.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label65.GroupName = "";
            this.Label65.LayoutStrs.Add("RxPDO8");
            this.Label65.Location = new global::System.Drawing.Point(24, 381);
            this.Label65.Name = "Label65";
            this.Label65.NCJK.Add("RxPDO8");
            this.Label65.Size = new global::System.Drawing.Size(80, 24);
            this.Label65.Text = "RxPDO8";
            // 
            // Label64
            // 
            this.Label64.CJK.Add("");
            this.Label64.FontName = "Tahoma";
            this.Label64.FontSize = 12;
            this.Label64.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label64.GroupName = "";
            this.Label64.LayoutStrs.Add("RxPDO7");
            this.Label64.Location = new global::System.Drawing.Point(22, 338);
            this.Label64.Name = "Label64";
            this.Label64.NCJK.Add("RxPDO7");
            this.Label64.Size = new global::System.Drawing.Size(80, 24);
            this.Label64.Text = "RxPDO7";
            // 
            // Label63
            // 
            this.Label63.CJK.Add("");
            this.Label63.FontName = "Tahoma";
            this.Label63.FontSize = 12;
            this.Label63.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label63.GroupName = "";
            this.Label63.LayoutStrs.Add("RxPDO6");
            this.Label63.Location = new global::System.Drawing.Point(22, 295);
            this.Label63.Name = "Label63";
            this.Label63.NCJK.Add("RxPDO6");
            this.Label63.Size = new global::System.Drawing.Size(80, 24);
            this.Label63.Text = "RxPDO6";
            // 
            // Label62
            // 
            this.Label62.CJK.Add("");
            this.Label62.FontName = "Tahoma";
            this.Label62.FontSize = 12;
            this.Label62.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label62.GroupName = "";
            this.Label62.LayoutStrs.Add("RxPDO5");
            this.Label62.Location = new global::System.Drawing.Point(22, 252);
            this.Label62.Name = "Label62";
            this.Label62.NCJK.Add("RxPDO5");
            this.Label62.Size = new global::System.Drawing.Size(80, 24);
            this.Label62.Text = "RxPDO5";
            // 
            // Label61
            // 
            this.Label61.CJK.Add("");
            this.Label61.FontName = "Tahoma";
            this.Label61.FontSize = 12;
            this.Label61.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label61.GroupName = "";
            this.Label61.LayoutStrs.Add("RxPDO4");
            this.Label61.Location = new global::System.Drawing.Point(24, 209);
            this.Label61.Name = "Label61";
            this.Label61.NCJK.Add("RxPDO4");
            this.Label61.Size = new global::System.Drawing.Size(80, 24);
            this.Label61.Text = "RxPDO4";
            // 
            // Label60
            // 
            this.Label60.CJK.Add("");
            this.Label60.FontName = "Tahoma";
            this.Label60.FontSize = 12;
            this.Label60.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label60.GroupName = "";
            this.Label60.LayoutStrs.Add("RxPDO3");
            this.Label60.Location = new global::System.Drawing.Point(24, 166);
            this.Label60.Name = "Label60";
            this.Label60.NCJK.Add("RxPDO3");
            this.Label60.Size = new global::System.Drawing.Size(80, 24);
            this.Label60.Text = "RxPDO3";
            // 
            // Label59
            // 
            this.Label59.CJK.Add("");
            this.Label59.FontName = "Tahoma";
            this.Label59.FontSize = 12;
            this.Label59.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label59.GroupName = "";
            this.Label59.LayoutStrs.Add("RxPDO2");
            this.Label59.Location = new global::System.Drawing.Point(24, 123);
            this.Label59.Name = "Label59";
            this.Label59.NCJK.Add("RxPDO2");
            this.Label59.Size = new global::System.Drawing.Size(80, 24);
            this.Label59.Text = "RxPDO2";
            // 
            // Label19
            // 
            this.Label19._TagBinding = new ControlsLib.BindingClass("CANopen_Block8_0",((int)(0)));
            this.Label19.Back_Color = global::System.Drawing.Color.White;
            this.Label19.CJK.Add("");
            this.Label19.CJK.Add("");
            this.Label19.Decimal = 0;
            this.Label19.FontName = "Tahoma";
            this.Label19.FontSize = 12;
            this.Label19.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label19.GroupName = "";
            this.Label19.LayoutStrs.Add("Label1");
            this.Label19.LayoutStrs.Add("3");
            this.Label19.Location = new global::System.Drawing.Point(114, 381);
            this.Label19.Name = "Label19";
            this.Label19.NCJK.Add("Label1");
            this.Label19.NCJK.Add("3");
            this.Label19.Size = new global::System.Drawing.Size(66, 24);
            this.Label19.TagBinding = "CANopen_Block8_0";
            this.Label19.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label19.Text = "Label13";
            // 
            // Label20
            // 
            this.Label20._TagBinding = new ControlsLib.BindingClass("CANopen_Block7_0",((int)(0)));
            this.Label20.Back_Color = global::System.Drawing.Color.White;
            this.Label20.CJK.Add("");
            this.Label20.CJK.Add("");
            this.Label20.Decimal = 0;
            this.Label20.FontName = "Tahoma";
            this.Label20.FontSize = 12;
            this.Label20.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label20.GroupName = "";
            this.Label20.LayoutStrs.Add("Label1");
            this.Label20.LayoutStrs.Add("2");
            this.Label20.Location = new global::System.Drawing.Point(114, 338);
            this.Label20.Name = "Label20";
            this.Label20.NCJK.Add("Label1");
            this.Label20.NCJK.Add("2");
            this.Label20.Size = new global::System.Drawing.Size(66, 24);
            this.Label20.TagBinding = "CANopen_Block7_0";
            this.Label20.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label20.Text = "Label12";
            // 
            // Label21
            // 
            this.Label21._TagBinding = new ControlsLib.BindingClass("CANopen_Block6_0",((int)(0)));
            this.Label21.Back_Color = global::System.Drawing.Color.White;
            this.Label21.CJK.Add("");
            this.Label21.CJK.Add("");
            this.Label21.Decimal = 0;
            this.Label21.FontName = "Tahoma";
            this.Label21.FontSize = 12;
            this.Label21.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label21.GroupName = "";
            this.Label21.LayoutStrs.Add("Label1");
            this.Label21.LayoutStrs.Add("1");
            this.Label21.Location = new global::System.Drawing.Point(114, 295);
            this.Label21.Name = "Label21";
            this.Label21.NCJK.Add("Label1");
            this.Label21.NCJK.Add("1");
            this.Label21.Size = new global::System.Drawing.Size(66, 24);
            this.Label21.TagBinding = "CANopen_Block6_0";
            this.Label21.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label21.Text = "Label11";
            // 
            // Label22
            // 
            this.Label22._TagBinding = new ControlsLib.BindingClass("CANopen_Block5_0",((int)(0)));
            this.Label22.Back_Color = global::System.Drawing.Color.White;
            this.Label22.CJK.Add("");
            this.Label22.CJK.Add("");
            this.Label22.Decimal = 0;
            this.Label22.FontName = "Tahoma";
            this.Label22.FontSize = 12;
            this.Label22.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label22.GroupName = "";
            this.Label22.LayoutStrs.Add("Label1");
            this.Label22.LayoutStrs.Add("0");
            this.Label22.Location = new global::System.Drawing.Point(114, 252);
            this.Label22.Name = "Label22";
            this.Label22.NCJK.Add("Label1");
            this.Label22.NCJK.Add("0");
            this.Label22.Size = new global::System.Drawing.Size(66, 24);
            this.Label22.TagBinding = "CANopen_Block5_0";
            this.Label22.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label22.Text = "Label10";
            // 
            // Label18
            // 
            this.Label18.Back_Color = global::System.Drawing.Color.Yellow;
            this.Label18.CJK.Add("");
            this.Label18.FontName = "Tahoma";
            this.Label18.FontSize = 12;
            this.Label18.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label18.Fore_Color = global::System.Drawing.Color.Blue;
            this.Label18.GroupName = "";
            this.Label18.LayoutStrs.Add("Master to Slave");
            this.Label18.Location = new global::System.Drawing.Point(534, 38);
            this.Label18.Name = "Label18";
            this.Label18.NCJK.Add("Master to Slave");
            this.Label18.Size = new global::System.Drawing.Size(136, 32);
            this.Label18.Text = "Master to Slave";
            this.Label18.TextAlign = ControlsLib.TextAlignment.Center;
            // 
            // Label13
            // 
            this.Label13._TagBinding = new ControlsLib.BindingClass("CANopen_Block4_0",((int)(0)));
            this.Label13.Back_Color = global::System.Drawing.Color.White;
            this.Label13.CJK.Add("");
            this.Label13.CJK.Add("");
            this.Label13.Decimal = 0;
            this.Label13.FontName = "Tahoma";
            this.Label13.FontSize = 12;
            this.Label13.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label13.GroupName = "";
            this.Label13.LayoutStrs.Add("Label1");
            this.Label13.LayoutStrs.Add("3");
            this.Label13.Location = new global::System.Drawing.Point(114, 209);
            this.Label13.Name = "Label13";
            this.Label13.NCJK.Add("Label1");
            this.Label13.NCJK.Add("3");
            this.Label13.Size = new global::System.Drawing.Size(66, 24);
            this.Label13.TagBinding = "CANopen_Block4_0";
            this.Label13.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label13.Text = "Label13";
            // 
            // Label12
            // 
            this.Label12._TagBinding = new ControlsLib.BindingClass("CANopen_Block3_0",((int)(0)));
            this.Label12.Back_Color = global::System.Drawing.Color.White;
            this.Label12.CJK.Add("");
            this.Label12.CJK.Add("");
            this.Label12.Decimal = 0;
            this.Label12.FontName = "Tahoma";
            this.Label12.FontSize = 12;
            this.Label12.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label12.GroupName = "";
            this.Label12.LayoutStrs.Add("Label1");
            this.Label12.LayoutStrs.Add("2");
            this.Label12.Location = new global::System.Drawing.Point(114, 166);
            this.Label12.Name = "Label12";
            this.Label12.NCJK.Add("Label1");
            this.Label12.NCJK.Add("2");
            this.Label12.Size = new global::System.Drawing.Size(66, 24);
            this.Label12.TagBinding = "CANopen_Block3_0";
            this.Label12.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label12.Text = "Label12";
            // 
            // Label11
            // 
            this.Label11._TagBinding = new ControlsLib.BindingClass("CANopen_Block2_0",((int)(0)));
            this.Label11.Back_Color = global::System.Drawing.Color.White;
            this.Label11.CJK.Add("");
            this.Label11.CJK.Add("");
            this.Label11.Decimal = 0;
            this.Label11.FontName = "Tahoma";
            this.Label11.FontSize = 12;
            this.Label11.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label11.GroupName = "";
            this.Label11.LayoutStrs.Add("Label1");
            this.Label11.LayoutStrs.Add("1");
            this.Label11.Location = new global::System.Drawing.Point(114, 123);
            this.Label11.Name = "Label11";
            this.Label11.NCJK.Add("Label1");
            this.Label11.NCJK.Add("1");
            this.Label11.Size = new global::System.Drawing.Size(66, 24);
            this.Label11.TagBinding = "CANopen_Block2_0";
            this.Label11.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label11.Text = "Label11";
            // 
            // Label10
            // 
            this.Label10._TagBinding = new ControlsLib.BindingClass("CANopen_Block1_0",((int)(0)));
            this.Label10.Back_Color = global::System.Drawing.Color.White;
            this.Label10.CJK.Add("");
            this.Label10.CJK.Add("");
            this.Label10.Decimal = 0;
            this.Label10.FontName = "Tahoma";
            this.Label10.FontSize = 12;
            this.Label10.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label10.GroupName = "";
            this.Label10.LayoutStrs.Add("Label1");
            this.Label10.LayoutStrs.Add("0");
            this.Label10.Location = new global::System.Drawing.Point(114, 80);
            this.Label10.Name = "Label10";
            this.Label10.NCJK.Add("Label1");
            this.Label10.NCJK.Add("0");
            this.Label10.Size = new global::System.Drawing.Size(66, 24);
            this.Label10.TagBinding = "CANopen_Block1_0";
            this.Label10.TagType = ControlsLib.GlobalFunctions.TagTypes.Analog;
            this.Label10.Text = "Label10";
            // 
            // Label2
            // 
            this.Label2.CJK.Add("");
            this.Label2.FontName = "Tahoma";
            this.Label2.FontSize = 12;
            this.Label2.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label2.GroupName = "";
            this.Label2.LayoutStrs.Add("RxPDO1");
            this.Label2.Location = new global::System.Drawing.Point(24, 80);
            this.Label2.Name = "Label2";
            this.Label2.NCJK.Add("RxPDO1");
            this.Label2.Size = new global::System.Drawing.Size(80, 24);
            this.Label2.Text = "RxPDO1";
            // 
            // Label1
            // 
            this.Label1.Back_Color = global::System.Drawing.Color.Yellow;
            this.Label1.CJK.Add("");
            this.Label1.FontName = "Tahoma";
            this.Label1.FontSize = 14;
            this.Label1.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Label1.Fore_Color = global::System.Drawing.Color.Blue;
            this.Label1.GroupName = "";
            this.Label1.LayoutStrs.Add("Inputs , Read - CANopen");
            this.Label1.Location = new global::System.Drawing.Point(24, 36);
            this.Label1.Name = "Label1";
            this.Label1.NCJK.Add("Inputs , Read - CANopen");
            this.Label1.Size = new global::System.Drawing.Size(258, 32);
            this.Label1.Text = "Inputs , Read - CANopen";
            // 
            // Rect1
            // 
            B.BackColor = System.Drawing.SystemColors.Control;
            B.FillColor = System.Drawing.Color.Cyan;
            B.Text = "Rect1";
            this.Rect1.Bands.Add(B);
            this.Rect1.CJK.Add("");
            this.Rect1.FontName = "Tahoma";
            this.Rect1.FontSize = 12;
            this.Rect1.FontStyle = global::System.Drawing.FontStyle.Regular;
            this.Rect1.Fore_Color = global::System.Drawing.Color.Black;
            this.Rect1.GroupName = "";
            this.Rect1.LayoutStrs.Add("Rect1");
            this.Rect1.Location = new global::System.Drawing.Point(8, 20);
            this.Rect1.Name = "Rect1";
            this.Rect1.NCJK.Add("Rect1");
            this.Rect1.ResourceName = "ScreenFmRect1";
            this.Rect1.Size = new global::System.Drawing.Size(678, 422);
            // 
            // Button4
            // 
            this.Button4.Back_Color = System.Drawing.SystemColors.Control;
            C.BackColor = System.Drawing.SystemColors.Control;
            C.FillColor = System.Drawing.Color.Turquoise;
            C.Text = "Last";
            this.Button4.Bands.Add(C);
            this.Button4.CJK.Add("");
            this.Button4.Clicked = "GotoLastPage();\r\n";
            this.Button4.FontName = "Tahoma";
            this.Button4.FontSize = 12;
            this.Button4.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Button4.GroupName = "";
            this.Button4.LayoutStrs.Add("Last");
            this.Button4.Location = new global::System.Drawing.Point(692, 188);
            this.Button4.m_TemplateFlag = 1;
            this.Button4.Name = "Button4";
            this.Button4.NCJK.Add("Last");
            this.Button4.ShowSelect = true;
            this.Button4.Size = new global::System.Drawing.Size(98, 40);
            this.Button4.Text = "Last";
            this.Button4.OnClicked += new ControlsLib.BcBase.ClickedDelegate(this.Button4_Clicked);
            // 
            // Button3
            // 
            this.Button3.Back_Color = System.Drawing.SystemColors.Control;
            D.BackColor = System.Drawing.SystemColors.Control;
            D.FillColor = System.Drawing.Color.Turquoise;
            D.Text = "Prev";
            this.Button3.Bands.Add(D);
            this.Button3.CJK.Add("");
            this.Button3.Clicked = "GotoPreviousPage();\r\n";
            this.Button3.FontName = "Tahoma";
            this.Button3.FontSize = 12;
            this.Button3.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Button3.GroupName = "";
            this.Button3.LayoutStrs.Add("Prev");
            this.Button3.Location = new global::System.Drawing.Point(692, 132);
            this.Button3.m_TemplateFlag = 1;
            this.Button3.Name = "Button3";
            this.Button3.NCJK.Add("Prev");
            this.Button3.ShowSelect = true;
            this.Button3.Size = new global::System.Drawing.Size(98, 40);
            this.Button3.Text = "Prev";
            this.Button3.OnClicked += new ControlsLib.BcBase.ClickedDelegate(this.Button3_Clicked);
            // 
            // Button2
            // 
            this.Button2.Back_Color = global::System.Drawing.SystemColors.Control;
            E.BackColor  = global::System.Drawing.SystemColors.Control;
            E.FillColor = global::System.Drawing.Color.Turquoise;
            E.Text = "Next";
            this.Button2.Bands.Add(E);
            this.Button2.CJK.Add("");
            this.Button2.Clicked = "GotoNextPage();\r\n";
            this.Button2.FontName = "Tahoma";
            this.Button2.FontSize = 12;
            this.Button2.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Button2.GroupName = "";
            this.Button2.LayoutStrs.Add("Next");
            this.Button2.Location = new global::System.Drawing.Point(692, 76);
            this.Button2.m_TemplateFlag = 1;
            this.Button2.Name = "Button2";
            this.Button2.NCJK.Add("Next");
            this.Button2.ShowSelect = true;
            this.Button2.Size = new global::System.Drawing.Size(98, 40);
            this.Button2.Text = "Next";
            this.Button2.OnClicked += new ControlsLib.BcBase.ClickedDelegate(this.Button2_Clicked);
            // 
            // Button1
            // 
            this.Button1.Back_Color = global::System.Drawing.SystemColors.Control;
            F.BackColor = System.Drawing.SystemColors.Control;
            F.FillColor = System.Drawing.Color.Turquoise;
            F.Text = "First";
            this.Button1.Bands.Add(F);
            this.Button1.CJK.Add("");
            this.Button1.Clicked = "GotoFirstPage();\r\n";
            this.Button1.FontName = "Tahoma";
            this.Button1.FontSize = 12;
            this.Button1.FontStyle = global::System.Drawing.FontStyle.Bold;
            this.Button1.GroupName = "";
            this.Button1.LayoutStrs.Add("First");
            this.Button1.Location = new global::System.Drawing.Point(692, 20);
            this.Button1.m_TemplateFlag = 1;
            this.Button1.Name = "Button1";
            this.Button1.NCJK.Add("First");
            this.Button1.ShowSelect = true;
            this.Button1.Size = new global::System.Drawing.Size(98, 40);
            this.Button1.Text = "First";
            this.Button1.OnClicked += new ControlsLib.BcBase.ClickedDelegate(this.Button1_Clicked);
            // 
            // Screen1
            // 
            this.BackColor = global::System.Drawing.Color.Silver;
            this.AddControl(this.Label98);
            this.AddControl(this.Label99);
            this.AddControl(this.Label100);
            this.AddControl(this.Label101);
            this.AddControl(this.Label102);
            this.AddControl(this.Label103);
            this.AddControl(this.Label104);
            this.AddControl(this.Label105);
            this.AddControl(this.Label106);
            this.AddControl(this.Label107);
            this.AddControl(this.Label108);
            this.AddControl(this.Label109);
            this.AddControl(this.Label110);
            this.AddControl(this.Label111);
            this.AddControl(this.Label112);
            this.AddControl(this.Label113);
            this.AddControl(this.Label82);
            this.AddControl(this.Label83);
            this.AddControl(this.Label84);
            this.AddControl(this.Label85);
            this.AddControl(this.Label86);
            this.AddControl(this.Label87);
            this.AddControl(this.Label88);
            this.AddControl(this.Label89);
            this.AddControl(this.Label90);
            this.AddControl(this.Label91);
            this.AddControl(this.Label92);
            this.AddControl(this.Label93);
            this.AddControl(this.Label94);
            this.AddControl(this.Label95);
            this.AddControl(this.Label96);
            this.AddControl(this.Label97);
            this.AddControl(this.Label66);
            this.AddControl(this.Label67);
            this.AddControl(this.Label68);
            this.AddControl(this.Label69);
            this.AddControl(this.Label70);
            this.AddControl(this.Label71);
            this.AddControl(this.Label72);
            this.AddControl(this.Label73);
            this.AddControl(this.Label74);
            this.AddControl(this.Label75);
            this.AddControl(this.Label76);
            this.AddControl(this.Label77);
            this.AddControl(this.Label78);
            this.AddControl(this.Label79);
            this.AddControl(this.Label80);
            this.AddControl(this.Label81);
            this.AddControl(this.Label65);
            this.AddControl(this.Label64);
            this.AddControl(this.Label63);
            this.AddControl(this.Label62);
            this.AddControl(this.Label61);
            this.AddControl(this.Label60);
            this.AddControl(this.Label59);
            this.AddControl(this.Label19);
            this.AddControl(this.Label20);
            this.AddControl(this.Label21);
            this.AddControl(this.Label22);
            this.AddControl(this.Label18);
            this.AddControl(this.Label13);
            this.AddControl(this.Label12);
            this.AddControl(this.Label11);
            this.AddControl(this.Label10);
            this.AddControl(this.Label2);
            this.AddControl(this.Label1);
            this.AddControl(this.Rect1);
            this.AddControl(this.Button4);
            this.AddControl(this.Button3);
            this.AddControl(this.Button2);
            this.AddControl(this.Button1);
            this.Name = "Screen1";
            this.PageNo = 1;
            this.Size = new global::System.Drawing.Size(800, 454);
            this.Template = "Screen3";
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Each button handler only delegates to MainForm.mainForm, so that static instance must
        /// already be set before any button is clicked.
        /// </summary>
        private void Button4_Clicked()
        {
            MainForm.mainForm.Screen1Button4_Clicked();
        }
        private void Button3_Clicked()
        {
            MainForm.mainForm.Screen1Button3_Clicked();
        }
        private void Button2_Clicked()
        {
            MainForm.mainForm.Screen1Button2_Clicked();
        }
        private void Button1_Clicked()
        {
            MainForm.mainForm.Screen1Button1_Clicked();
        }

        #endregion
    }
}
