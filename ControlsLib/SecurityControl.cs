/*
 * A button whose Function picks login or logout. DoControl asks the system function layer to show
 * the login dialog or to log out, then runs the base behaviour.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DesignTimeTool;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace ControlsLib
{
      /// <summary>
      /// Uses ButtonDesigner for design-time behaviour.
      /// </summary>
      [Designer(typeof(ButtonDesigner))]
    public class SecurityControl : MyButton
    {

        private System.ComponentModel.IContainer components;

        public enum SecurityFuncs {Login, Logout};

        /// <summary>
        /// The field starts at Login, the first enum value, until Function is set.
        /// </summary>
        SecurityFuncs m_SecurityFuncs;

        public SecurityControl()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        [GlobalizedCategory("Behavior")]
        public SecurityFuncs Function
        {
            get
            {
                return m_SecurityFuncs;
            }
            set
            {
                m_SecurityFuncs = value;
            }
        }


        public override void DoControl()
        {

            // Any value other than Login goes down the Logout path.
            if (Function == SecurityFuncs.Login)
            {
                GlobalFunctions.CallSysFunc(this, "ShowLoginDialog", null, null);
            }
            else
            {
                GlobalFunctions.CallSysFunc(this, "Logout", null, null); 
            }
            base.DoControl();
        }

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼
        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
