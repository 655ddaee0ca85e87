using System;
using System.Windows.Forms;

using SymbolFactoryDotNet;
using DataStore;

namespace ControlsLib
{
    /// <summary>
    /// Form for entering a user. It takes a user name and an access level.
    /// </summary>
    public class UserDlg : System.Windows.Forms.Form
    {
        public String UserName
        {
            set { }
        }

        public int UserLevel
        {
            set { }
        }

        /// <summary>
        /// This overload also takes a CodeIndex. The other overload takes only the name and level.
        /// </summary>
        public void SetUser(String userName, int userLevel, int CodeIndex)
        {
        }

        public void SetUser(String userName, int userLevel)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
