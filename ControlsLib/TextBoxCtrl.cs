/*
 * Edits one configuration value in a text box placed beside the base label through ArrangeCtrls.
 * The main constructor sizes the box from CfgData, makes it a read-only multiline field for event
 * edits, and adds a "..." button for text and bitmap edits; SetEvents then wires the handlers.
 * textBox1_TextChanged forwards text to the linked data only when ChangedByUser is set or the last
 * forwarded change was under 100 ms earlier. IsDataValid checks the text against m_CfgData.Type,
 * and GetData parses it to DataType.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using GlobalLib;

namespace ControlsLib
{
  public class TextBoxCtrl : CfgBaseCtrl
  {
    private IContainer components;
    private System.Windows.Forms.TextBox textBox1;
    private string LastStr = "";
    /// <summary>
    /// dtLast starts at midnight today, so a programmatic change made before anything has been
    /// forwarded falls outside the 100 ms window.
    /// </summary>
    private DateTime dtLast = DateTime.Today;
    private DateTime dtNow = DateTime.Now;
    public TextBoxCtrl(MyCfgData CfgData)
      : base(CfgData)
    {
      InitializeComponent();
      // The width scales with R_Width; for example, the designer width of 124 times 1.5 gives 186.
      textBox1.Width = (int)((double)textBox1.Width * CfgData.R_Width);
      if (m_CfgData.EditType == MyCfgData.EditTypes.Event)
      {
        textBox1.Multiline = true;
        textBox1.Height *= 3;
        textBox1.ScrollBars = ScrollBars.Vertical;
        textBox1.ReadOnly = true;
      }
      // && binds tighter than ||, so the button is added for Text or i_Text on a source that is
      // not a TextBox, or for any bitmap edit. SetEvents repeats this test.
      if (!(m_CfgData.SourceObj is TextBox) && (m_CfgData.PropName == "Text" || m_CfgData.PropName == "i_Text") ||
        m_CfgData.EditType == MyCfgData.EditTypes.Bitmap)
      {
        OpenBtn = new Button();
        OpenBtn.Text = "...";
        OpenBtn.Height = textBox1.Height;
        // The button is 1.3 times the box height, truncated; a height of 23 gives 29.
        OpenBtn.Width = (int)(OpenBtn.Height * 1.3);
        this.Controls.Add(OpenBtn);
      }
      textBox1.Enabled = !CfgData.ReadOnly;
      // Key and mouse presses count as user changes only for string values that have a LinkCfg.
      if (m_CfgData.Type == "string" && m_CfgData.LinkCfg != null)
      {
        textBox1.KeyDown += new KeyEventHandler(textBox1_KeyDown);
        textBox1.MouseDown += new MouseEventHandler(textBox1_MouseDown);
      }
      MoveCtrls();
      SetEvents();
    }

    private void textBox1_MouseDown(object sender, MouseEventArgs e)
    {
      ChangedByUser = true;
    }

    private void textBox1_KeyDown(object sender, KeyEventArgs e)
    {
      ChangedByUser = true;
    }
    /// <summary>
    /// Plain strings are checked only for the Name property, against GlobalVal.NotUsedForName, so
    /// an empty string passes. Other types must be non-empty and then a valid time span or number,
    /// and Size must also be at least 0.
    /// </summary>
    public override bool IsDataValid()
    {
      string str = "";

      if (m_CfgData.Type == "string")
      {
        if (m_CfgData.PropName == "Name")
        {
          if (textBox1.Text.IndexOfAny(GlobalVal.NotUsedForName) >= 0) str = LanguageTool.LangFuncs.GetString("NameMsg");
        }
      }
      else
      {
        if (textBox1.Text == "")
        {
          str = GlobalFunctions.GetString("EmptyMsg", this.Text);
        }
        else if (m_CfgData.Type == "TimeSpan")
        {
          if (!GlobalFunctions.IsTimeSpan(textBox1.Text))
          {
            str = GlobalFunctions.GetString("InvalidMsg", this.Text);
          }
        }
        else
        {
          if (!GlobalFunctions.IsNumber(textBox1.Text))
          {
            str = GlobalFunctions.GetString("InvalidMsg", this.Text);
          }
          else if (m_CfgData.Type == "Size" && double.Parse(textBox1.Text) < 0)
          {
            str = GlobalFunctions.GetString("Must>=Msg", this.Text, "0");
          }
        }
      }


      // On failure the message is shown and textBox1 is stored in MyCfgData.ErrCtrl before false
      // is returned.
      if (str != "")
      {
        MessageBox.Show(str);
        MyCfgData.ErrCtrl = textBox1;
        return false;
      }
      return true;
    }
    public void SetError()
    {
      MyCfgData.ErrCtrl = textBox1;
    }
    private void SetEvents()
    {
      if (!(m_CfgData.SourceObj is TextBox) && (m_CfgData.PropName == "Text" || m_CfgData.PropName == "i_Text") ||
        m_CfgData.EditType == MyCfgData.EditTypes.Bitmap)
      {
        if (OpenBtn != null) OpenBtn.Click += new EventHandler(OpenBtn_Click);
      }
      if (m_CfgData.EditType == MyCfgData.EditTypes.Event)
      {
        textBox1.Click += new EventHandler(textBox1_Click);
      }
      textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
    }

    private void OpenBtn_Click(object sender, EventArgs e)
    {
      ChangedByUser = true;
      if (m_CfgData.PropName == "Text" || m_CfgData.PropName == "i_Text")
      {
        MyTextEditor mt = new MyTextEditor();
        mt.Text = this.label1.Text;
        mt.SetText(textBox1.Text);
        if (mt.ShowDialog() == DialogResult.OK)
        {
          textBox1.Text = mt.RZ;
        }

      }
      if (m_CfgData.EditType == MyCfgData.EditTypes.Bitmap)
      {
        string rz = "";
        rz = BitmapFileEditor.GetBitmapFile(m_CfgData.m_BandData);
        // An empty result keeps the previous BitmapFile, and the box then shows whatever file is
        // stored.
        if (rz != "") m_CfgData.m_BandData.BitmapFile = rz;
        textBox1.Text = m_CfgData.m_BandData.BitmapFile;
      }
    }

    public override void LinkData(object value)
    {
      SetData(value);
      m_CfgData.DoControl(this);
    }

    private void textBox1_TextChanged(object sender, EventArgs e)
    {
      dtNow = DateTime.Now;
      // 1,000,000 ticks is 100 ms, so a change arriving 40 ms after the last forwarded one is
      // forwarded as well.
      if (!ChangedByUser) ChangedByUser = (dtNow.Ticks - dtLast.Ticks) < 1000000;
      if (ChangedByUser)
      {
        ChangedByUser = false;
        SetLinkData(textBox1.Text);
        m_CfgData.DoControl(this);
        dtLast = dtNow;
      }
    }

    private void textBox1_Click(object sender, EventArgs e)
    {
      ChangedByUser = true;
      if (m_CfgData.EditType == MyCfgData.EditTypes.Event)
      {
        GlobalLib.FunctionEdit fe = new GlobalLib.FunctionEdit(textBox1.Text);
        if (fe.ShowDialog() == DialogResult.OK)
        {
          textBox1.Text = fe.ResultStr;
        }
      }
    }

    /// <summary>
    /// This constructor skips the width scaling, event-mode setup, button creation, ReadOnly
    /// handling and key and mouse hooks of the other one.
    /// </summary>
    public TextBoxCtrl(MyCfgData CfgData, int ForceHorzCnt)
      : base(CfgData, ForceHorzCnt)
    {
      InitializeComponent();

      MoveCtrls();
      SetEvents();
    }
    public override void MoveCtrls()
    {
      // textBox1 is null until InitializeComponent runs, so a call made before then does nothing.
      if (textBox1 != null)
      {
        ArrangeCtrls(label1, textBox1);
      }
    }
    public override void SetData(object value)
    {
      base.SetData(value);
      textBox1.Text = value.ToString();
    }
    public override object GetData()
    {
      object rz = null;
      if (DataType == typeof(string))
      {
        rz = textBox1.Text;
      }
      else if (DataType == typeof(float))
      {
        rz = float.Parse(textBox1.Text);
      }
      else if (DataType == typeof(double))
      {
        rz = double.Parse(textBox1.Text);
      }
      else if (DataType == typeof(decimal))
      {
        rz = decimal.Parse(textBox1.Text);
      }
      else if (DataType == typeof(System.TimeSpan))
      {
        rz = System.TimeSpan.Parse(textBox1.Text);
      }
      else if (DataType == typeof(System.Int64))
      {
        // Integer types are parsed as double and then truncated, so "3.7" gives 3; any DataType
        // not listed falls through to Int32. Text that is not a number makes these Parse calls
        // throw FormatException.
        rz = (Int64)(double.Parse(textBox1.Text));
      }
      else
      {
        rz = (Int32)(double.Parse(textBox1.Text));
      }
      return rz;
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region 组件设计器生成的代码

    /// <summary> 
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // textBox1
      // 
      this.textBox1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox1.Location = new System.Drawing.Point(0, 41);
      this.textBox1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(124, 23);
      this.textBox1.TabIndex = 3;
      // 
      // TextBoxCtrl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.textBox1);
      this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.Name = "TextBoxCtrl";
      this.Size = new System.Drawing.Size(168, 151);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
