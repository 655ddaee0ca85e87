/*
 * A button that starts or stops a scheduler by number, plus the drop-down editor used to pick that
 * number at design time. SchedulerNo keeps the text chosen in the editor and, when that text is
 * numeric, a parsed integer that DoControl passes to the system function. The editor lists "All"
 * followed by the numbers 1 up to the scheduler count. The integer only follows the text when it
 * is assigned through the SchedulerNo setter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DesignTimeTool;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace ControlsLib
{
    public class SchedulerControl : MyButton
    {
        private System.ComponentModel.IContainer components;

        public enum SchedulerFuncs { StartScheduler, StopScheduler };

        SchedulerFuncs m_SchedulerFuncs;

        private string m_SchedulerNo = "";
        /// <summary>
        /// This holds the integer form of SchedulerNo. For example, "3" gives 3, while "All" or any
        /// other non-numeric text gives 0.
        /// </summary>
        private int m_Scheduler = 0;

        public SchedulerControl() : base()
        {
            InitializeComponent();
        }

        [GlobalizedCategory("Behavior")]
        public SchedulerFuncs Function
        {
            get
            {
                return m_SchedulerFuncs;
            }
            set
            {
                m_SchedulerFuncs = value;
            }
        }

        [Editor(typeof(MyScheculerNo_Editor), typeof(UITypeEditor)), GlobalizedCategory("Behavior")]
        public string SchedulerNo
        {
            get { return m_SchedulerNo; }
            set
            {
                m_SchedulerNo = value;
                // Checking IsNumber before int.Parse means non-numeric text maps to 0 instead of
                // throwing.
                if (GlobalFunctions.IsNumber(m_SchedulerNo))
                {
                    m_Scheduler = int.Parse(m_SchedulerNo);
                }
                else
                {
                    m_Scheduler = 0;
                }
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {

            base.OnPaint(pe);
        }

        public override void DoControl()
        {
            string funcName = "";
            // Any value other than StartScheduler, including StopScheduler, leads to the
            // StopScheduler call.
            if (Function == SchedulerFuncs.StartScheduler)
            {
                funcName = "StartScheduler";
            }
            else
            {
                funcName = "StopScheduler";
            }

            // The parsed integer is passed, not the SchedulerNo text.
            GlobalFunctions.CallSysFunc(this, funcName, m_Scheduler, null);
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

    public class MyScheculerNo_Editor : UITypeEditor
    {
        /// <summary>
        /// The editor service is kept in a field so the selection handler can close the drop-down.
        /// </summary>
        private IWindowsFormsEditorService edSvc;
        System.Windows.Forms.ListBox m_ListBox;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // The drop-down style is only offered when an actual instance is being edited;
            // otherwise the base style applies.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {

            // A new list box is built on each edit, and the handler is attached to that new box.
            m_ListBox = new System.Windows.Forms.ListBox();
            m_ListBox.SelectedIndexChanged += new EventHandler(m_ListBox_SelectedIndexChanged);

            // First, fill the list with the available scheduler numbers
            int SchedCnt = 0;
            m_ListBox.Items.Clear();
            m_ListBox.Text = "";
            SchedCnt = GlobalFunctions.GetSchedulerCnt();
            // For example, a count of 3 gives "All", 1, 2, 3. The numbers are stored as ints, not
            // strings. A count of zero leaves the list empty, so the code falls through to
            // base.EditValue.
            for (int i = 0; i < SchedCnt; i++)
            {
                if (i == 0)
                {
                    m_ListBox.Items.Add("All");
                }
                m_ListBox.Items.Add(i + 1);
            }

            // Next, if we have an edit context
            if (context != null && context.Instance != null && provider != null && m_ListBox.Items.Count > 0)
            {
                // Try to get the editor service.  We will need this to open the actual editor
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (edSvc != null)
                {
                    // We care about strings.  Anything else is not valid.
                    if (value is string)
                    {


                        // IndexOf returns -1 when the current value matches no item, which leaves
                        // nothing selected.
                        m_ListBox.SelectedIndex = m_ListBox.Items.IndexOf(value);

                        // Open up the actual editor
                        edSvc.DropDownControl(m_ListBox);

                        if (m_ListBox.SelectedIndex >= 0)
                        {
                            // Text returns the selected item's text, so a numeric pick comes back
                            // as a string such as "2". Values that are not strings are returned
                            // unchanged.
                            value = m_ListBox.Text;
                        }
                    }
                    return value;
                }
            }

            // If we couldn't figure out what to do, return the base object.
            return base.EditValue(context, provider, value);
        }

        private void m_ListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Close the dropdown editor when a value is picked from the listbox
            if (edSvc != null)
            {
                // Closing the drop-down ends the blocking DropDownControl call in EditValue, so it
                // can read the selection.
                edSvc.CloseDropDown();
            }

        }
    }
}
