/*
 * Implements a drop-down selector on top of the library's TextBox: it embeds a down-arrow button
 * and, when the button is clicked, shows an item list by adding it to the parent screen form,
 * removing it again on the next toggle. Picking a list entry runs through
 * m_List_SelectedIndexChanged, which closes the list through ControlList and then assigns
 * SelectedIndex. That setter sets the text, raises the SelectedIndexChanged event and marks the
 * control changed. WriteTag then pushes the index to a bound tag or, with no binding, raises the
 * change notification. Bound values come back through UpdateBinding, and InitialUI redoes the
 * button and text layout after every position or control update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;



namespace ControlsLib
{
    public class ComboBox : TextBox
    {
        private System.ComponentModel.IContainer components;

        public delegate void SelectedIndexChangedDelegate(int index);

        private SelectedIndexChangedDelegate m_SelectedIndexChangedHandler;

        public event SelectedIndexChangedDelegate SelectedIndexChanged
        {
            // Synchronized makes the add and remove accessors lock on this instance, so concurrent
            // subscriptions cannot lose a combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_SelectedIndexChangedHandler = (SelectedIndexChangedDelegate) Delegate.Combine(m_SelectedIndexChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_SelectedIndexChangedHandler = (SelectedIndexChangedDelegate) Delegate.Remove(m_SelectedIndexChangedHandler, value);
            }
        }

        private MyButton1 m_Btn;
        private ListBox m_List;
        private ScreenFm ScrnFm;
        /// <summary>
        /// True until the first ControlList call; ControlList re-sizes the list after every toggle
        /// as well.
        /// </summary>
        bool InitSize = true;

        private int m_ButtonWidth = 20;
        Point MouseDown;
        /// <summary>
        /// -1 means nothing is selected.
        /// </summary>
        int m_SelectedIndex = -1;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handler clearing and child unhooking happen only when components exists, and
                // InitializeComponent always creates it.
                if ((components != null))
                {
                    components.Dispose();
                    m_SelectedIndexChangedHandler = null;

                    if (m_Btn != null)
                    {
                        // Handlers are detached before disposal so the button and list no longer
                        // call back into this control.
                        m_Btn.MouseDown -= m_Btn_MouseDown;
                        m_Btn.ButtonClicked -= m_Btn_ButtonClicked;
                        m_Btn.Dispose();
                        m_Btn = null;
                    }

                    if (m_List != null)
                    {
                        m_List.ItemClicked -= m_List_Clicked;
                        m_List.SelectedIndexChanged -= m_List_SelectedIndexChanged;
                        m_List.Dispose();
                        m_List = null;
                    }


                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        public ComboBox()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call

            _IsTextBox = false;
            _IsComboBox = true;

            #region Button

            m_Btn = new MyButton1();
            // The button acts as a single-shot down arrow, with no auto-repeat and no selection
            // highlight.
            m_Btn.Timing.AutoRepeat = false;
            m_Btn.ShowSelect = false;
            m_Btn.IsDnBtn = true;
            #endregion

            #region List

            // The list is not added to this control's Controls; ControlList adds it to the parent
            // form so it can extend beyond the combo's own bounds.
            m_List = new ListBox();
            m_List.SetAlpha(false);
            m_List.Hide();
    #endregion

            Controls.Add(m_Btn);

            BackColor = Color.White;
            m_Btn.BackColor = SystemColors.Control;
            m_Btn.IsDnBtn = true;
            m_Btn.MouseDown += m_Btn_MouseDown;
            m_Btn.ButtonClicked += m_Btn_ButtonClicked;

            m_List.ItemClicked += m_List_Clicked;
            m_List.SelectedIndexChanged += m_List_SelectedIndexChanged;
            m_List.SelByMove = true;
                  
        }

        /// <summary>
        /// After layout, m_bChanged is cleared so selections made during initialization do not
        /// count as a change, and the parent form's deactivation is hooked so an open list gets
        /// closed.
        /// </summary>
        public override void PropertiesInited()
        {
            base.PropertiesInited();

            InitialUI();
            m_bChanged = false;
            ScreenFm Fm = ParentFm;
            
            if (Fm != null)
            {
                Fm.OnDeactivated += fm_OnDeactivated;
            }
        }

        void fm_OnDeactivated()
        {
            
            // ControlList toggles, so it is called only while the list is open.
            if (m_List.ControlVisible == true)
            {
                ControlList();
            }
            
        }

        public override void UpdatePosition()
        {
            base.UpdatePosition();

            InitialUI();

        }

        private void InitialUI()
        {
            m_List.BackColor = BackColor;
            m_List.ForeColor = ForeColor;

            m_Decimal = 0;
            
            // The button is right-aligned inside a 2-pixel border and the inner text box shrinks
            // to leave room; for example Width 120 and ButtonWidth 20 put the button at x=98 and
            // make TextBox1 96 wide.
            m_Btn.Width= ButtonWidth;

            m_Btn.Height = ClientRect.Height;
            m_Btn.Location = new Point(Width - 2 - m_Btn.Width, 2);
            TextBox1.Width = Width - m_Btn.Width - 2*2;


        }

        public override void UpdateControl()
        {
            base.UpdateControl();
            InitialUI();
        }

        void m_List_ItemSelected(int index)
        {
            if (m_List.ControlVisible== true)
            {
                ControlList();
            }
            else
            {
                SelectedIndex = index;
                Text = Items[SelectedIndex];
            }



        }

        public override void InitStringList()
        {
            // LanguageSelector instances keep no string list; every other combo appends its item
            // texts after the base initialization.
            if (this is LanguageSelector)//Do not initial combobox of LanguaghSelector
            {
                return;
            }

            base.InitStringList();

            for (int i = 0; i < Items.Count; i++)
            {
                m_StringList.Add(Items[i]);
            }
        }

        public override void UpdateStrings(List<string> StrLst)
        {
            int SelIndex = SelectedIndex;

            Items.Clear();

            for (int i = 0; i < StrLst.Count; i++)
            {
                Items.Add(StrLst[i]);
            }

            // An index beyond the new list becomes -1; for example index 3 with a two-item list
            // clears the selection.
            SelectedIndex = SelIndex < Items.Count ? SelIndex : -1;
            base.UpdateStrings(StrLst);

            if (SelectedIndex >= 0)
            {
                Text = Items[SelectedIndex];
            }

            if (m_List.Visible == true)
            {
                m_List.Hide();
            }
        }


        public override void InitialControl()
        {
                _WriteDesignTimeValue();

        }

        /// <summary>
        /// value must be a boxed double; (int)(double) unboxes it and then truncates, so 2.9 gives
        /// 2, while a boxed int would throw InvalidCastException.
        /// </summary>
        public override void UpdateBinding(object value)
        {
            if (CanUpdate == true)
            {
                SelectedIndex = (int)(double)value;
            }
            else
            {
                // When updates are blocked, the control only reports to CheckStartWait whether the
                // incoming value equals the current selection.
                CheckStartWait(SelectedIndex == (int)(double)value);
            }
            // A pending change set by the SelectedIndex setter is reported once through
            // OnChange_Base and then cleared.
            if (m_bChanged == true)
            {
                m_bChanged = false;
                OnChange_Base();
            }
        }

        void m_List_SelectedIndexChanged(int index)
        {
            // Only reacts while the list is open; ControlList sets m_List.SelectedIndex while
            // ControlVisible is still false, so that assignment cannot re-enter here.
            if (m_List.ControlVisible == false)
            {
                return;
            }

            // Order matters: close the list, store the index (which updates the text and raises
            // the event), write the tag, call the virtual hook, then DelayUpdate.
            ControlList();
            SelectedIndex = index;
            WriteTag();
            OnSelectedIndexChanged(index);
            DelayUpdate();
        }
        void m_Btn_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        public void m_Btn_ButtonClicked(System.Windows.Forms.Control sender)
        {
            // The list toggles only when CheckSecurity passes; focus moves to the combo either
            // way.
            if (CheckSecurity() == true)
            {
                ControlList();
            }

            Focus();
        }

        void m_List_Clicked()
        {
            ControlList();
            WriteTag();
        }

        public override void WriteTag()
        {
            // With a binding, the index is written through the system function only when something
            // is selected, and m_bChanged is left set here.
            if (_TagBinding.TagBinding != "" && SelectedIndex >= 0)
            {
                GlobalFunctions.CallSysFunc(this, "WriteTag", _TagBinding.TagBinding, SelectedIndex);                    
            }

            // Without a binding, a pending change is reported once through OnChange_Base.
            if (_TagBinding.TagBinding == "" && m_bChanged == true)
            {
                m_bChanged = false;
                OnChange_Base();
            }
        }

        public void ControlList()
        {
            // Does nothing when the global SkipDropDown flag is set or when there are no items.
            if(GlobalFunctions.SkipDropDown)
                return;
            if (Items.Count == 0)
            {
                return;
            }

            if (InitSize == true)
            {
                InitSize = false;
                InitListSize();
            }

            // Closing disables the list, takes it off the parent form and drops this combo from
            // GlobalFunctions.Cmbs; opening does the reverse and brings the list to the front.
            if (m_List.ControlVisible == true)
            {
                m_List.Enabled = false;
                ParentFm.Controls.Remove(m_List);
                GlobalFunctions.Cmbs.Remove(this);
            }
            else
            {
                m_List.SelectedIndex = SelectedIndex;
                m_List.Enabled = true;
                ParentFm.Controls.Add(m_List);
                m_List.BringToFront();
                GlobalFunctions.Cmbs.Add(this);
            }

            InitListSize();

            //Update Text box text
            if (m_List.ControlVisible == true)
            {
                if (m_List.SelectedIndex >= 0)
                {
                    Text = m_List.Items[m_List.SelectedIndex];
                }
            }

            // The visibility flag flips last, after the form membership and text have been
            // updated.
            m_List.ControlVisible = !m_List.ControlVisible;

        }

        /// <summary>
        /// The list matches the combo's width and uses the button width for its scroll bar. Its
        /// height is up to 9 rows of the measured line height, opened toward the side of the form
        /// with more room and trimmed to fit there. For example, 15-pixel rows and 12 items give 9
        /// rows (135 px); with only 100 px free this becomes 6 rows, 90 px.
        /// </summary>
        private void InitListSize()
        {
            if (m_List.Width != Width)
            {
                m_List.Width = Width;
            }

            if (m_List.ScrollBarWidth != ButtonWidth)
            {
                m_List.ScrollBarWidth = ButtonWidth;
            }

            int Count = Items.Count;
            if (Count>9)
            {
                Count = 9;
            }
            
            Graphics gx = CreateGraphics();

            float SizeHeight = gx.MeasureString("123",Font).Height;
            gx.Dispose();

            m_List.Height = (int)( SizeHeight * Count);
            int maxHeight = 0;
            int topDistance = Top;
            // Space above is Top; space below runs from the combo's Bottom to the form's client
            // bottom.
            int bottomDistance = ParentFm.ClientRectangle.Bottom - Bottom;
            bool isTopBigger = topDistance > bottomDistance;
            if (isTopBigger == true)
            {
                maxHeight = topDistance;
            }
            else
            {
                maxHeight = bottomDistance;
            }
            if (m_List.Height > maxHeight)
            {
                Count =  (int)(maxHeight / SizeHeight);
                m_List.Height = (int)(SizeHeight * Count);
            }
            if (isTopBigger == true)
            {
                // When opening upward, the list's bottom edge lines up with the combo's top.
                m_List.Location = new Point(Left, Top - m_List.Height);
            }
            else
            {
                m_List.Height = (int)(SizeHeight * Count);
                m_List.Location = new Point(Left, Top + Height);
            }
        }

        //Properties
        public List<String> Items
        {
            // Items are held by the drop-down list itself, so reads and writes go straight to
            // m_List.Items.
            get
            {
                return m_List.Items; 
            }
            set
            {
                m_List.Items = value;
            }
        }

        public int ButtonWidth
        {
            get
            {
                return m_ButtonWidth ;
            }
            // Values under 20 are clamped to 20 (for example 12 becomes 20), and UpdateControl
            // then redoes the layout.
            set
            {
                m_ButtonWidth = value;
                if (m_ButtonWidth < 20)
                {
                    m_ButtonWidth = 20;
                }

                UpdateControl();
            }

        }

        public int SelectedIndex
        {
            get 
            { 
                return m_SelectedIndex; 
            }
            set
            {
                // Unchanged values and values at or past Items.Count are ignored; negative values
                // are stored, so -1 clears the selection but leaves the text as it was.
                if (m_SelectedIndex == value)
                {
                    return;
                }
                if (value >= Items.Count)
                {
                    return;
                }

                if (Items.Count >0 )
                {
                    m_SelectedIndex = value;
                }
                else
                {
                    m_SelectedIndex = -1;
                }

                if (m_SelectedIndex >= 0)
                {
                    Text = Items[m_SelectedIndex];
                }

                // Subscribers are notified with the stored index and m_bChanged is set, so every
                // accepted change is later reported by WriteTag or UpdateBinding.
                if (m_SelectedIndexChangedHandler!=null)
                {
                    m_SelectedIndexChangedHandler(m_SelectedIndex);
                }
                m_bChanged = true;
            }
        }

        /// <summary>
        /// A virtual hook that only m_List_SelectedIndexChanged calls, so it runs for list picks
        /// but not for programmatic SelectedIndex assignments.
        /// </summary>
        public virtual void OnSelectedIndexChanged(int index)
        {
        }

        public override void TextFontChanged()
        {
            // The drop-down list follows the combo's font.
            m_List.Font = Font;

            base.TextFontChanged();
        }

        //Events
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

        }

        public override void Draw(Graphics gx)
        {
            base.Draw(gx);
            // The button is painted into the same Graphics after the base text box.
            m_Btn.DrawInternal(gx);

        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // The list is marked closed before the base handles the new parent.
            m_List.ControlVisible = false;
            base.OnParentChanged(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {

            // ClientClicked is true only when the press lands outside the button's rectangle, and
            // it is set before the base sees the event.
            ClientClicked = !m_Btn.CtrlRect.Contains(new Point(e.X, e.Y));

            base.OnMouseDown(e);
        }

        
    }
}
