/*
 * Edits one configuration value through a combo box placed under the caption label inherited from
 * CfgBaseCtrl. SetData fills the list and turns the value into a selection according to the
 * value's type. GetData turns the selection or the typed text back into a value of that type, and
 * IsDataValid checks the text before it is accepted. A selection change that follows a mouse press
 * is passed to SetLinkData, and every change of index calls m_CfgData.DoControl so that handlers
 * attached to the configuration entry can react.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using DataStore;
namespace ControlsLib
{
    public class ComboBoxCtrl : CfgBaseCtrl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBox1;
        /// <summary>
        /// Public handle to the same ComboBox as comboBox1, assigned in the constructor.
        /// </summary>
        public System.Windows.Forms.ComboBox m_Cmb;
        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        override protected void Dispose( bool disposing )
        {
            if( disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region 元件設計工具產生的程式碼
        /// <summary> 
        /// 此為設計工具支援所需的方法 - 還是不要使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(0, 25);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(130, 24);
            this.comboBox1.TabIndex = 4;
            // 
            // ComboBoxCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ComboBoxCtrl";
            this.Size = new System.Drawing.Size(157, 128);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
        /// <summary>
        /// Index seen at the previous SelectedIndexChanged; starting at -1 makes the first real
        /// selection count as a change.
        /// </summary>
        int OldIdx = -1;
        public ComboBoxCtrl(MyCfgData CfgData)
            : base(CfgData)
        {
            InitializeComponent();
            // InitializeComponent must run first because it creates comboBox1; its 130-pixel
            // design width is then scaled, e.g. R_Width 3 gives 390.
            comboBox1.Width = (int)(comboBox1.Width * CfgData.R_Width);
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
            // A mouse press marks the next index change as made by the user.
            comboBox1.MouseDown += new MouseEventHandler(comboBox1_MouseDown);
            m_Cmb = comboBox1;
            MoveCtrls();
        }

        void comboBox1_MouseDown(object sender, MouseEventArgs e)
        {
            ChangedByUser = true;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag is cleared before the call, so one mouse press forwards at most one index
            // change to SetLinkData.
            if (ChangedByUser == true)
            {
                ChangedByUser = false;
                SetLinkData(comboBox1.SelectedIndex);
            }
            // DoControl runs only when the index really moved; OldIdx is updated in either case.
            if (OldIdx != comboBox1.SelectedIndex)
            {
                m_CfgData.DoControl(this);
            }
            OldIdx = comboBox1.SelectedIndex;
        }

        public override void MoveCtrls()
        {
            // comboBox1 is null until InitializeComponent runs, so a call before that point is
            // ignored.
            if (comboBox1 != null)
            {
                ArrangeCtrls(label1, comboBox1);
            }
        }

        public override void Enlarge(int width)
        {
            label1.Width = width;
            comboBox1.Width = width;
            base.Enlarge(width);
        }

        public override void LinkData(object value)
        {
            // value must be a boxed int that is a valid index or -1; setting SelectedIndex raises
            // SelectedIndexChanged, which can call DoControl.
            comboBox1.SelectedIndex = (int)value;
        }

        public override object GetDataforLink()
        {
            return comboBox1.SelectedIndex;
        }

        public override void SetData(object value, System.Collections.Generic.List<object> Items)
        {
            base.SetData(value, Items);
            // Without a list, value is taken straight as an index and the current items stay.
            if (Items == null)
            {
                comboBox1.SelectedIndex = (int)value;
                return;
            }
            // TagBinding entries are shown as given; all others go through
            // GlobalFunctions.GetString before display.
            bool IsTagBinding = m_CfgData.PropName == "TagBinding" ? true : false;
            if (m_CfgData.IsDropDown)
            {
                comboBox1.DropDownStyle = ComboBoxStyle.DropDown;
            }
            if (Items != null)
            {
                comboBox1.Items.Clear();
                string[] items = new string[Items.Count];
                for (int i = 0; i < Items.Count; i++)
                {
                    if (IsTagBinding == false)
                        items[i] = GlobalFunctions.GetString(Items[i].ToString());
                    else
                        items[i] = Items[i].ToString();
                }
                comboBox1.Items.AddRange(items);
            }

            if (DataType == typeof(string) || m_CfgData.Type == "int")
            {
                if (m_CfgData.IsDropDown)
                {
                    comboBox1.Text = value.ToString();
                }
                else
                {
                    // String and int values are first matched by their displayed text. A numeric
                    // value that is not in the list is then used as an index, read from the
                    // value's text.
                    comboBox1.SelectedIndex = comboBox1.Items.IndexOf(value.ToString());
                    // Example: items "10","20","30" and value 20 select index 1; value 2 is not an
                    // item, so if GlobalFunctions.IsNumber accepts "2" it selects index 2, which
                    // is "30". The number must be below the item count.
                    if (comboBox1.Items.Count > 0 && comboBox1.SelectedIndex < 0 && GlobalFunctions.IsNumber(value.ToString()))
                    {
                        comboBox1.SelectedIndex = int.Parse(value.ToString());
                    }
                }
            }
            else if (m_CfgData.Type == "FontStyle")
            {
                // The value is turned into FontStyle text and looked up in the Items argument, not
                // in the displayed list, so Items must hold those texts in display order.
                comboBox1.SelectedIndex = Items.IndexOf(TypeDescriptor.GetConverter(typeof(FontStyle)).ConvertToString(value));
            }
            else if (DataType == typeof(bool))
            {
                // Index 0 stands for false and 1 for true, so the list needs at least two entries.
                if ((bool)value)
                {
                    comboBox1.SelectedIndex = 1;
                }
                else
                {
                    comboBox1.SelectedIndex = 0;
                }
            }
            else
            {
                comboBox1.SelectedIndex = (int)value;
            }
        }

        public override object GetData()
        {
            object value = null;
            if (DataType == typeof(string))
            {
                value = comboBox1.Text;
            }
            else if (m_CfgData.Type == "int")
            {
                // Empty text gives 0, numeric text its number, and other text its position in the
                // list or -1 if absent; e.g. "High" in "Low","High" gives 1.
                if (comboBox1.Text == "")
                {
                    value = int.Parse("0");
                }
                else if (GlobalFunctions.IsNumber(comboBox1.Text))
                {
                    value = int.Parse(comboBox1.Text);
                }
                else
                {
                    value = comboBox1.Items.IndexOf(comboBox1.Text);
                }
            }
            else if (m_CfgData.Type == "FontStyle")
            {
                FontStyleConverter Cvt = new FontStyleConverter();
                value = Cvt.IndexToValue(comboBox1.SelectedIndex);
            }
            else if (DataType == typeof(bool))
            {
                // Any selection other than index 1, including none, gives false.
                value = comboBox1.SelectedIndex == 1;
            }
            else
            {
                value = comboBox1.SelectedIndex;
            }
            return value;
        }

        public override bool IsDataValid()
        {
            // Date and time formats accept any typed pattern; an empty value gets a default
            // pattern put in the box and still passes.
            if (m_CfgData.PropName == "DateFormat" || m_CfgData.PropName == "TimeFormat")
            {
                if (Value.ToString() == "")
                {
                    if (m_CfgData.PropName == "DateFormat")
                    {
                        comboBox1.Text = "M/d/yyyy";
                    }
                    else if (m_CfgData.PropName == "TimeFormat")
                    {
                        comboBox1.Text = "H:mm:ss";
                    }
                }
                return true;
            }
            // Other settings pass with empty text or with text equal to a list entry; anything
            // else shows a message and fails.
            if (comboBox1.Text != "" && comboBox1.Items.Contains(comboBox1.Text) == false)
            {
                MessageBox.Show(GlobalFunctions.GetString("InvalidMsg", label1.Text));
                // The rejected box is stored in the static MyCfgData.ErrCtrl, which is shared by
                // all entries.
                MyCfgData.ErrCtrl = comboBox1;
                return false;
            }
            return true;
        }
    }
}
