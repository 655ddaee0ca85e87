/*
 * Two minimal WinForms controls. TCtrl draws by passing its Graphics to
 * GlobalFunctions.DrawTemplate and then calling the base OnPaint, which raises any Paint handlers;
 * CustomControl1 draws nothing of its own. Each creates a components container in
 * InitializeComponent and disposes it when disposed with disposing true.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using DataStore;

namespace ControlsLib
{
    public class TCtrl:Control
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所需的方法 - 還是不要使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        #endregion
        public TCtrl()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The template is drawn before base.OnPaint, so Paint subscribers draw on top of it.
            GlobalFunctions.DrawTemplate(pe.Graphics);
            base.OnPaint(pe);
        }
    }

    public class CustomControl1 : Control
    {
        private System.ComponentModel.IContainer components = null;

        public CustomControl1()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Calling the base class OnPaint
            base.OnPaint(pe);
        }

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所需的方法 - 還是不要使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        #endregion
     }
}
