/*
 * Describes how one control is bound to a tag: the tag name, an optional bit number inside an
 * integer tag value, and the tag type, alongside a plain width/height holder (MySize) and
 * per-source bookkeeping (BindData). GetBitValue pulls one bit out of a tag value and records that
 * value; SetBitValue rebuilds the whole word from that recorded value with the chosen bit set or
 * cleared. A bit write therefore relies on GetBitValue having last seen the current tag value.
 * CheckRuntimeDigital re-reads the tag type from the tag name before deciding whether the control
 * acts as on/off.
 */
using System.Windows.Forms;
using ControlsLib;

namespace ControlsLib
{
    public class BindingClass
    {
        public bool IsDigital;
        public bool IsRuntimeDigital;
        public Control Ctrl;
        /// <summary>
        /// Mask with only the selected bit set, and its complement below; the TagBitNo setter
        /// recomputes both together.
        /// </summary>
        public uint BitHiValue = 0x1;
        public uint BitLoValue = 0xFFFFFFFF;
        private int m_BitNo;
        public GlobalFunctions.TagTypes TagType = GlobalFunctions.TagTypes.Analog;
        /// <summary>
        /// Last value passed to GetBitValue; SetBitValue ORs or ANDs the bit into it so the other
        /// bits keep their state.
        /// </summary>
        private double OldTagVlaue = 0;
        private string m_TagBinding = "";


        public BindingClass()
        {
        }
        public BindingClass(bool _IsDigital)
        {
            IsDigital = _IsDigital;
        }
        public BindingClass(string _tagbinding, int bitno)
        {
            TagBinding = _tagbinding;
            TagBitNo = bitno;
        }
        public BindingClass(string _tagbinding, int bitno, GlobalFunctions.TagTypes tagtype)
        {
            TagBinding = _tagbinding;
            TagBitNo = bitno;
            TagType = tagtype;
        }

        public string TagBinding
        {
            get { return m_TagBinding; }
            set { m_TagBinding = value; }
        }
        /// <summary>
        /// Setting the bit number rebuilds both masks, e.g. 3 gives BitHiValue 0x8 and BitLoValue
        /// 0xFFFFFFF7; readers treat numbers of 32 and above as "use the whole value".
        /// </summary>
        public int TagBitNo
        {
            get { return m_BitNo; }
            set { m_BitNo = value; 
                  BitHiValue = (uint)(1 << m_BitNo);
                  BitLoValue = 0xFFFFFFFF ^ BitHiValue; }
        }

        /// <summary>
        /// Buttons and drawing shapes not already marked digital can show either one bit or the
        /// whole value.
        /// </summary>
        public bool IsDualType()
        {
            return ((Ctrl as Button != null) || (Ctrl as BcDrawingBase != null)) && (!IsDigital);
        }

        public void CheckRuntimeDigital()
        {
            UpdateTagType();
            // On/off at run time if the control is declared digital, the tag itself is digital, or
            // a dual-type control sits on an analog tag with a bit number under 32.
            IsRuntimeDigital = (IsDigital) ||
                (TagType == GlobalFunctions.TagTypes.Digital) ||
                ((IsDualType() && TagType == GlobalFunctions.TagTypes.Analog) && (TagBitNo < 32));
        }

        public double GetBitValue(double Value)
        {
            OldTagVlaue = Value;
            if (TagType != GlobalFunctions.TagTypes.Digital)
            {
                if (IsDigital || IsDualType())
                    {
                        if (TagBitNo < 32)
                        {
                            // The value is truncated to an integer first; e.g. 13.7 becomes 13
                            // (binary 1101), and with TagBitNo 2 the result is (13 & 4) >> 2 = 1.
                            long lValue = (long)Value;
                            Value = (lValue & BitHiValue) >> TagBitNo;
                        }
                    }
            }
            return Value;
        }

        public double SetBitValue(bool Value)
        {
            double NewValue = 0;
            if (Value == true)
                NewValue = 1;
            // Only controls declared digital on non-digital tags merge into the stored word;
            // otherwise the plain 1 or 0 is returned. E.g. stored 13 with bit 1 and true gives 13
            // | 2 = 15; bit 2 and false gives 13 & ~4 = 9.
            if(IsDigital && (TagType != GlobalFunctions.TagTypes.Digital))
            {
                if (Value == true)
                {
                    NewValue = ((uint)OldTagVlaue) | BitHiValue;
                }
                else if (Value == false)
                {
                    NewValue = ((uint)OldTagVlaue) & BitLoValue;
                }
            }
            return NewValue;
        }

        public void UpdateTagType()
        {
            TagType = GlobalFunctions.GetTagType(TagBinding);
        }
    }

    public class MySize
    {
        private int width;
        private int height;

        public MySize()
        {
        }
        public MySize(int w,int h)
        {
            width = w;
            height = h;
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }
        public int Height
        {
            get { return height; }
            set { height = value; }
        }
    }

    /// <summary>
    /// Per-tag-source bookkeeping: the index starts at -1 and the scan interval comes from
    /// GlobalFunctions.GetScanRate for that source.
    /// </summary>
    public class BindData
    {
        public string m_TagSource;
        public int m_TagIdx;
        public bool m_Bindable;
        public int m_Interval;
        public int m_Count;
        private bool rz = false;

        public BindData(string TagSource)
        {
            m_TagSource = TagSource;
            m_TagIdx = -1;
            m_Bindable = false;
            m_Interval = GlobalFunctions.GetScanRate(TagSource);
            m_Count = 0;
        }

        /// <summary>
        /// Just reports m_Bindable, which the constructor sets false, so this stays false until a
        /// caller sets the field.
        /// </summary>
        public bool CanUpdate()
        {
            return m_Bindable;
        }

    }
}
