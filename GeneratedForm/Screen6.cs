/*
 * Builds a fixed screen of four numeric fields bound to WORD tags, with captions, a backing
 * rectangle and four navigation buttons whose clicks are forwarded to the main form.
 */
using System;
using System.Drawing;
using ControlsLib;

namespace GeneratedForm
{
public class Screen6 : ScreenFm
{
  NumericUpDown NumericUpDown5;
  Label         Label18;
  NumericUpDown NumericUpDown4;
  NumericUpDown NumericUpDown3;
  NumericUpDown NumericUpDown2;
  Label         Label5;
  Label         Label4;
  Label         Label3;
  Label         Label2;
  Label         Label34;
  Button        Button4;
  Button        Button3;
  Button        Button2;
  Button        Button1;
  Rect          Rect2;

  public Screen6()
  {
    InitializeComponent();
  }

  /// <summary>
  /// All controls are created and configured between SuspendLayout and ResumeLayout, then added to
  /// the screen in a fixed order.
  /// </summary>
  void InitializeComponent()
  {
    NumericUpDown5 = new NumericUpDown ();
    Label18        = new Label ();
    NumericUpDown4 = new NumericUpDown ();
    NumericUpDown3 = new NumericUpDown ();
    NumericUpDown2 = new NumericUpDown ();
    Label5         = new Label ();
    Label4         = new Label ();
    Label3         = new Label ();
    Label2         = new Label ();
    Label34        = new Label ();
    Button4        = new Button ();
    Button3        = new Button ();
    Button2        = new Button ();
    Button1        = new Button ();
    Rect2          = new Rect ();
    SuspendLayout ();
    // 
    // NumericUpDown5
    // 
    NumericUpDown5._TabIndex = 41;
    NumericUpDown5._TagBinding = new BindingClass ("CANopen_Block6_0", 0);
    NumericUpDown5.CJK.Add ("");
    NumericUpDown5.Decimal = 0;
    NumericUpDown5.FontName = "Tahoma";
    NumericUpDown5.FontSize = 14;
    NumericUpDown5.FontStyle = FontStyle.Bold;
    NumericUpDown5.GroupName = "";
    NumericUpDown5.LayoutStrs.Add ("0");
    NumericUpDown5.Location = new Point (150, 64);
    NumericUpDown5.Maximum = 32767D;
    NumericUpDown5.Name = "NumericUpDown5";
    NumericUpDown5.NCJK.Add ("0");
    NumericUpDown5.Size = new Size (120, 27);
    NumericUpDown5.TagBinding = "CANopen_Block6_0";
    NumericUpDown5.TagType = GlobalFunctions.TagTypes.WORD;
    NumericUpDown5.TextAlignRight = true;
    // 
    // Label18
    // 
    Label18.Back_Color = Color.Yellow;
    Label18.CJK.Add ("");
    Label18.FontName = "Tahoma";
    Label18.FontSize = 12;
    Label18.FontStyle = FontStyle.Bold;
    Label18.Fore_Color = Color.Blue;
    Label18.GroupName = "";
    Label18.LayoutStrs.Add ("Slave to Master");
    Label18.Location = new Point (252, 26);
    Label18.Name = "Label18";
    Label18.NCJK.Add ("Slave to Master");
    Label18.Size = new Size (138, 30);
    Label18.Text = "Slave to Master";
    Label18.TextAlign = TextAlignment.MC;
    // 
    // NumericUpDown4
    // 
    NumericUpDown4._TabIndex = 31;
    NumericUpDown4._TagBinding = new BindingClass ("CANopen_Block6_3", 0);
    NumericUpDown4.CJK.Add ("");
    NumericUpDown4.Decimal = 0;
    NumericUpDown4.FontName = "Tahoma";
    NumericUpDown4.FontSize = 14;
    NumericUpDown4.FontStyle = FontStyle.Bold;
    NumericUpDown4.GroupName = "";
    NumericUpDown4.LayoutStrs.Add ("0");
    NumericUpDown4.Location = new Point (150, 184);
    NumericUpDown4.Maximum = 32767D;
    NumericUpDown4.Name = "NumericUpDown4";
    NumericUpDown4.NCJK.Add ("0");
    NumericUpDown4.Size = new Size (120, 27);
    NumericUpDown4.TagBinding = "CANopen_Block6_3";
    NumericUpDown4.TagType = GlobalFunctions.TagTypes.WORD;
    NumericUpDown4.TextAlignRight = true;
    // 
    // NumericUpDown3
    // 
    NumericUpDown3._TabIndex = 32;
    NumericUpDown3._TagBinding = new BindingClass ("CANopen_Block6_2", 0);
    NumericUpDown3.CJK.Add ("");
    NumericUpDown3.Decimal = 0;
    NumericUpDown3.FontName = "Tahoma";
    NumericUpDown3.FontSize = 14;
    NumericUpDown3.FontStyle = FontStyle.Bold;
    NumericUpDown3.GroupName = "";
    NumericUpDown3.LayoutStrs.Add ("0");
    NumericUpDown3.Location = new Point (150, 146);
    NumericUpDown3.Maximum = 32767D;
    NumericUpDown3.Name = "NumericUpDown3";
    NumericUpDown3.NCJK.Add ("0");
    NumericUpDown3.Size = new Size (120, 27);
    NumericUpDown3.TagBinding = "CANopen_Block6_2";
    NumericUpDown3.TagType = GlobalFunctions.TagTypes.WORD;
    NumericUpDown3.TextAlignRight = true;
    // 
    // NumericUpDown2
    // 
    NumericUpDown2._TabIndex = 33;
    NumericUpDown2._TagBinding = new BindingClass ("CANopen_Block6_1", 0);
    NumericUpDown2.CJK.Add ("");
    NumericUpDown2.Decimal = 0;
    NumericUpDown2.FontName = "Tahoma";
    NumericUpDown2.FontSize = 14;
    NumericUpDown2.FontStyle = FontStyle.Bold;
    NumericUpDown2.GroupName = "";
    NumericUpDown2.LayoutStrs.Add ("0");
    NumericUpDown2.Location = new Point (150, 104);
    NumericUpDown2.Maximum = 32767D;
    NumericUpDown2.Name = "NumericUpDown2";
    NumericUpDown2.NCJK.Add ("0");
    NumericUpDown2.Size = new Size (120, 27);
    NumericUpDown2.TagBinding = "CANopen_Block6_1";
    NumericUpDown2.TagType = GlobalFunctions.TagTypes.WORD;
    NumericUpDown2.TextAlignRight = true;
    // 
    // Label5
    // 
    Label5.CJK.Add ("");
    Label5.FontName = "Tahoma";
    Label5.FontSize = 12;
    Label5.FontStyle = FontStyle.Bold;
    Label5.GroupName = "";
    Label5.LayoutStrs.Add ("Block 6_3");
    Label5.Location = new Point (24, 184);
    Label5.Name = "Label5";
    Label5.NCJK.Add ("Block 6_3");
    Label5.Size = new Size (108, 24);
    Label5.Text = "Block 6_3";
    // 
    // Label4
    // 
    Label4.CJK.Add ("");
    Label4.FontName = "Tahoma";
    Label4.FontSize = 12;
    Label4.FontStyle = FontStyle.Bold;
    Label4.GroupName = "";
    Label4.LayoutStrs.Add ("Block 6_2");
    Label4.Location = new Point (24, 144);
    Label4.Name = "Label4";
    Label4.NCJK.Add ("Block 6_2");
    Label4.Size = new Size (108, 24);
    Label4.Text = "Block 6_2";
    // 
    // Label3
    // 
    Label3.CJK.Add ("");
    Label3.FontName = "Tahoma";
    Label3.FontSize = 12;
    Label3.FontStyle = FontStyle.Bold;
    Label3.GroupName = "";
    Label3.LayoutStrs.Add ("Block 6_1");
    Label3.Location = new Point (24, 104);
    Label3.Name = "Label3";
    Label3.NCJK.Add ("Block 6_1");
    Label3.Size = new Size (108, 24);
    Label3.Text = "Block 6_1";
    // 
    // Label2
    // 
    Label2.CJK.Add ("");
    Label2.FontName = "Tahoma";
    Label2.FontSize = 12;
    Label2.FontStyle = FontStyle.Bold;
    Label2.GroupName = "";
    Label2.LayoutStrs.Add ("Block 6_0 ");
    Label2.Location = new Point (24, 64);
    Label2.Name = "Label2";
    Label2.NCJK.Add ("Block 6_0 ");
    Label2.Size = new Size (108, 24);
    Label2.Text = "Block 6_0 ";
    // 
    // Label34
    // 
    Label34.Back_Color = Color.Yellow;
    Label34.CJK.Add ("");
    Label34.FontName = "Tahoma";
    Label34.FontSize = 14;
    Label34.FontStyle = FontStyle.Bold;
    Label34.Fore_Color = Color.Blue;
    Label34.GroupName = "";
    Label34.LayoutStrs.Add ("Outputs, Write, TxPDO");
    Label34.Location = new Point (16, 24);
    Label34.Name = "Label34";
    Label34.NCJK.Add ("Outputs, Write, TxPDO");
    Label34.Size = new Size (232, 32);
    Label34.Text = "Outputs, Write, TxPDO";
    // 
    // Button4
    // 
    Button4.Back_Color = SystemColors.Control;
    Button4.Bands.Add (new BandData { BackColor = SystemColors.Control, FillColor = Color.Turquoise, Text = "Last" });
    Button4.CJK.Add ("");
    Button4.Clicked = "GotoLastPage();\r\n";
    Button4.FontName = "Tahoma";
    Button4.FontSize = 12;
    Button4.FontStyle = FontStyle.Bold;
    Button4.GroupName = "";
    Button4.LayoutStrs.Add ("Last");
    Button4.Location = new Point (416, 184);
    Button4.m_TemplateFlag = 1;
    Button4.Name = "Button4";
    Button4.NCJK.Add ("Last");
    Button4.ShowSelect = true;
    Button4.Size = new Size (56, 40);
    Button4.Text = "Last";
    Button4.OnClicked += new BcBase.ClickedDelegate (Button4_Clicked);
    // 
    // Button3
    // 
    Button3.Back_Color = SystemColors.Control;
    Button3.Bands.Add (new BandData { BackColor = SystemColors.Control, FillColor = Color.Turquoise, Text = "Prev" });
    Button3.CJK.Add ("");
    Button3.Clicked = "GotoPreviousPage();\r\n";
    Button3.FontName = "Tahoma";
    Button3.FontSize = 12;
    Button3.FontStyle = FontStyle.Bold;
    Button3.GroupName = "";
    Button3.LayoutStrs.Add ("Prev");
    Button3.Location = new Point (416, 128);
    Button3.m_TemplateFlag = 1;
    Button3.Name = "Button3";
    Button3.NCJK.Add ("Prev");
    Button3.ShowSelect = true;
    Button3.Size = new Size (56, 40);
    Button3.Text = "Prev";
    Button3.OnClicked += new BcBase.ClickedDelegate (Button3_Clicked);
    // 
    // Button2
    // 
    Button2.Back_Color = SystemColors.Control;
    Button2.Bands.Add (new BandData { BackColor = SystemColors.Control, FillColor = Color.Turquoise, Text = "Next" });
    Button2.CJK.Add ("");
    Button2.Clicked = "GotoNextPage();\r\n";
    Button2.FontName = "Tahoma";
    Button2.FontSize = 12;
    Button2.FontStyle = FontStyle.Bold;
    Button2.GroupName = "";
    Button2.LayoutStrs.Add ("Next");
    Button2.Location = new Point (416, 72);
    Button2.m_TemplateFlag = 1;
    Button2.Name = "Button2";
    Button2.NCJK.Add ("Next");
    Button2.ShowSelect = true;
    Button2.Size = new Size (56, 40);
    Button2.Text = "Next";
    Button2.OnClicked += new BcBase.ClickedDelegate (Button2_Clicked);
    // 
    // Button1
    // 
    Button1.Back_Color = SystemColors.Control;
    Button1.Bands.Add (new BandData { BackColor = SystemColors.Control, FillColor = Color.Turquoise, Text = "First" });
    Button1.CJK.Add ("");
    Button1.Clicked = "GotoFirstPage();\r\n";
    Button1.FontName = "Tahoma";
    Button1.FontSize = 12;
    Button1.FontStyle = FontStyle.Bold;
    Button1.GroupName = "";
    Button1.LayoutStrs.Add ("First");
    Button1.Location = new Point (416, 16);
    Button1.m_TemplateFlag = 1;
    Button1.Name = "Button1";
    Button1.NCJK.Add ("First");
    Button1.ShowSelect = true;
    Button1.Size = new Size (56, 40);
    Button1.Text = "First";
    Button1.OnClicked += new BcBase.ClickedDelegate (Button1_Clicked);
    // 
    // Rect2
    // 
    Rect2.Bands.Add (new BandData { BackColor = SystemColors.Control, FillColor = Color.Cyan, Text = "Rect1" });
    Rect2.CJK.Add ("");
    Rect2.FontName = "Tahoma";
    Rect2.FontSize = 12;
    Rect2.FontStyle = FontStyle.Regular;
    Rect2.Fore_Color = Color.Black;
    Rect2.GroupName = "";
    Rect2.LayoutStrs.Add ("Rect2");
    Rect2.Location = new Point (8, 6);
    Rect2.Name = "Rect2";
    Rect2.NCJK.Add ("Rect2");
    Rect2.ResourceName = "Screen6Rect2";
    Rect2.Size = new Size (392, 224);

    BackColor = Color.Silver;
    AddControl (NumericUpDown5);
    AddControl (Label18);
    AddControl (NumericUpDown4);
    AddControl (NumericUpDown3);
    AddControl (NumericUpDown2);
    AddControl (Label5);
    AddControl (Label4);
    AddControl (Label3);
    AddControl (Label2);
    AddControl (Label34);
    AddControl (Rect2);
    AddControl (Button4);
    AddControl (Button3);
    AddControl (Button2);
    AddControl (Button1);
    Name = "Screen6";
    PageNo = 6;
    Size = new Size (480, 246);
    Template = "Screen10";

    ResumeLayout (false);
  }

  /// <summary>
  /// Each handler only forwards the click to the matching method on the shared MainForm.mainForm
  /// instance.
  /// </summary>
  private void Button4_Clicked ()
  {
    MainForm.mainForm.Screen6Button4_Clicked ();
  }
  private void Button3_Clicked ()
  {
    MainForm.mainForm.Screen6Button3_Clicked ();
  }
  private void Button2_Clicked ()
  {
    MainForm.mainForm.Screen6Button2_Clicked ();
  }
  private void Button1_Clicked ()
  {
    MainForm.mainForm.Screen6Button1_Clicked ();
  }

}
}
