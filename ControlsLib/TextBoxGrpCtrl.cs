/*
 * Edits a two-part setting, a point or a size, with two text boxes inside a group box that
 * replaces the base control's label. The constructor splits the current value into two parts and
 * their captions, and NewPart builds one box for each part. MoveCtrls lays the boxes out in a row.
 * GetData rebuilds a value of the same type as the setting's current one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Editor of a Point, MyPoint, Size or MySize setting: a titled group holding one TextBoxCtrl
    /// per part (X and Y, or Width and Height), side by side.
    /// </summary>
    public class TextBoxGrpCtrl : CfgBaseCtrl
    {
        private GroupBox groupBox1;
        private TextBoxCtrl Ctrl1;
        private TextBoxCtrl Ctrl2;

        public TextBoxGrpCtrl(MyCfgData CfgData)
            : base(CfgData)
        {
            // The group box's title takes the place of the label, so the label is disposed and
            // cleared.
            label1.Dispose();
            label1 = null;
            groupBox1 = new GroupBox();
            groupBox1.Text = GlobalFunctions.GetString(CfgData.PropName);
            groupBox1.Dock = DockStyle.Fill;
            // The captions X and Y and the parts 0 and 0 stay when the value is none of the four
            // types; GetData then returns a MyPoint.
            string n1 = "X", n2 = "Y";
            int v1 = 0, v2 = 0;
            if (CfgData.Value is Point)
            {
                v1 = ((Point)CfgData.Value).X;
                v2 = ((Point)CfgData.Value).Y;
            }
            else if (CfgData.Value is MyPoint)
            {
                v1 = ((MyPoint)CfgData.Value).X;
                v2 = ((MyPoint)CfgData.Value).Y;
            }
            else if (CfgData.Value is Size)
            {
                n1 = "Width";
                n2 = "Height";
                v1 = ((Size)CfgData.Value).Width;
                v2 = ((Size)CfgData.Value).Height;
            }
            else if (CfgData.Value is MySize)
            {
                n1 = "Width";
                n2 = "Height";
                v1 = ((MySize)CfgData.Value).Width;
                v2 = ((MySize)CfgData.Value).Height;
            }
            Ctrl1 = NewPart(n1, v1);
            Ctrl2 = NewPart(n2, v2);
            this.Controls.Add(groupBox1);
            MoveCtrls();
        }

        private TextBoxCtrl NewPart(string Name, int v)
        {
            // Each part's type comes from the setting's editor name: "int" when it is "Point",
            // "Size" for any other editor.
            string type = m_CfgData.Editor == "Point" ? "int" : "Size";
            MyCfgData cfg = new MyCfgData(null, Name, type, v, "TextBox", null, null);
            TextBoxCtrl tc = new TextBoxCtrl(cfg, 2);
            cfg.Ctrl = tc;
            tc.Text = Name;
            tc.SetData(v);
            groupBox1.Controls.Add(tc);
            return tc;
        }

        public override void MoveCtrls()
        {
            // Skips layout until both parts exist; Ctrl2 is the last one the constructor sets.
            if (Ctrl2 == null) return;
            // The parts sit just below the group box's caption, and the control's height ends 8
            // pixels under them.
            int Top = (int)groupBox1.Font.Height + 4;
            Ctrl1.Location = new Point(6, Top);
            Ctrl2.Location = new Point(Ctrl1.Right + 6, Top);
            this.Height = Ctrl1.Bottom + 8;
        }

        public override bool IsDataValid()
        {
            return Ctrl1.IsDataValid() && Ctrl2.IsDataValid();
        }

        public override object GetData()
        {
            int v1 = (int)Ctrl1.Value;
            int v2 = (int)Ctrl2.Value;
            // The branches test the same types as the constructor, so a Point comes back as a
            // Point and a Size as a Size.
            if (m_CfgData.Value is Point)
            {
                return new Point(v1, v2);
            }
            if (m_CfgData.Value is Size)
            {
                return new Size(v1, v2);
            }
            if (m_CfgData.Value is MySize)
            {
                return new MySize(v1, v2);
            }
            return new MyPoint(v1, v2);
        }
    }
}
