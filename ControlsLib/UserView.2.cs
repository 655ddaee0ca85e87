/*
 * A BcFontBase control for viewing users. It takes column widths for the user ID and security
 * level and the indexes of a user and of a selection. The text font can only be set, and
 * initialization, resizing, painting and disposal all go through the base class.
 */
using System;
using System.Windows.Forms;

namespace ControlsLib
{
    public class UserView : BcFontBase
    {
        #region Constructors/Destructor
        public UserView()
        {
        }
        #endregion Constructor/Destructor

        #region Properties
        /// <summary>
        /// UserIdWidth and SecurityLevelWidth are write-only column widths.
        /// </summary>
        public int UserIdWidth
        {
            set { }
        }

        public int SecurityLevelWidth
        {
            set { }
        }

        /// <summary>
        /// UserIdx and SelIdx are write-only indexes of a user and of a selection.
        /// </summary>
        public int UserIdx
        {
            set { }
        }

        public int SelIdx
        {
            set { }
        }

        /// <summary>
        /// Overrides the BcFontBase font, which here can only be set.
        /// </summary>
        public override MyFont TextFont
        {
            set { }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region UserView Initial Routine
        /// <summary>
        /// 初始化用户管理控件的所有参数。
        /// </summary>
        override public void InitialControl()
        {
            // Runs the BcFontBase initialization.
            base.InitialControl();
        }
        #endregion

        #region Paint/Drawing Routine
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        #endregion Paint/Drawing Routine
    }
}
