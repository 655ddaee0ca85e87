/*
 * A control built on BcTransparent that paints nothing of its own. OnPaint defers wholly to the
 * base, and the only state it adds is the designer's component container, which
 * InitializeComponent creates and Dispose releases.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace ControlsLib
{
    public class BcSampling : BcTransparent
    {
        private System.ComponentModel.IContainer components = null;
        public BcSampling()
        {
            // 該調用是 Windows.Forms 設計師所必需的。
            InitializeComponent();
        }
        /// <summary>
        /// 重載重繪函數
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary> 
        /// 清理所有正在使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On the finalizer path (disposing false) the container is left alone and only the
            // base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計器產生的程式碼
        /// <summary> 
        /// 此為 Windows.Forms 設計工具支援所必須的 
        /// 設計工具支援 - 不要使用程式碼編輯器修改這個方法
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
    
}
