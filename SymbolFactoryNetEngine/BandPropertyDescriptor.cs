using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Text;
using System.Drawing.Text;

namespace SymbolFactoryNetEngine
{
    /// <summary> 
    ///  繼承 PropertyDescriptor 類別， 
    ///  可以設置其呈現的屬性，以及屬性設置欄第一欄呈現的文字二欄每格不同的設置。
    /// ---------------------------------------------------------------
    /// 步驟 1：先做帶聚合 CollectionBase 與繼承Icollection 之 BandCollection 類別，
    /// 步驟 2：再做自訂義 Band 類別之 BandConverter(繼承 TypeConverter) 類別，
    /// 步驟 3：做自訂義 BandPropertyDescriptor，可以設置其呈現的屬性，以及屬性設置欄第一欄呈現的文字二欄每格不同的設置。
    /// 步驟 4：再進 App檔寫 setGrid()函式。
    /// </summary>
    [Serializable()]
    public class BandPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Each descriptor is bound to one slot of one collection. It reads that slot on every call
        /// rather than caching the band.
        /// </summary>
        private BandCollection collection = null;
        private int index = -1;

        /// <summary>
        /// 產生1個PropertyDescriptor類別，顯示資訊。C#中使用C#類別繼承
        /// </summary>
        public BandPropertyDescriptor(BandCollection coll, int idx)
            : base("色塊" + idx.ToString(), null)
        {
            this.collection = coll;
            this.index = idx;
        }

        /// <summary>
        /// 並存：屬性設置選項，這是預設值，並不是必要0512填
        /// </summary>
        public override AttributeCollection Attributes
        {
            get
            {
                return new AttributeCollection(null);
            }
        }

        /// <summary>
        ///未知屬性
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return true;
        }

        /// <summary>
        ///呼叫物件類型，顯示1個變數1個設置
        /// </summary>
        public override Type ComponentType
        {
            get
            {
                return this.collection.GetType();
            }
        }

        /// <summary>
        ///名稱，PropertyGrid 呈現第一欄的文字
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // Every row shows the same first-column text; only Name and the value tell the
                // rows apart.
                return "色塊";
            }
        }

        /// <summary>
        ///名稱，PropertyGrid 呈現第二欄的文字
        /// </summary>
        public override string Description
        {
            get
            {
                Band b = this.collection[this.index];
                StringBuilder sb = new StringBuilder();
                // The format has five placeholders but six arguments, so BandCaption is never
                // shown. {3} is the colour and {4} is the style.
                sb.AppendFormat("[{0:###}:{1:###}][Value:{2:################}],{3}:{4}", b.BandBreakPoint, b.BandIntBreakPoint, b.DiscreteValue, b.BandColor, b.BandStyle, b.BandCaption);
                return sb.ToString();
            }
        }

        /// <summary>
        /// PropertyDescriptor的GetValue(object component) 方法
        /// </summary>
        public override object GetValue(object component)
        {
            // The component argument is ignored, so the value always comes from the bound
            // collection and index.
            return this.collection[this.index];
        }

        /// <summary>
        ///指定的屬性是否唯讀?
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                // The row is read-only, so it is edited by expanding the band rather than by
                // replacing it.
                return true;
            }
        }

        /// <summary>
        /// 自訂義類名稱
        /// </summary>
        public override string Name
        {
            get
            {
                return "色塊" + this.index.ToString();
            }
        }

        /// <summary>
        ///自訂義屬性設置，物件型別
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                // Uses the band's runtime type, so a subclass of Band gets its own converter and
                // editor in the grid.
                return this.collection[this.index].GetType();
            }
        }

        /// <summary>
        ///重設目前元件的屬性值。
        /// 聲明PropertyDescriptor的ResetValue(object component) 方法
        /// </summary>
        public override void ResetValue(object component)
        {
        }

        /// <summary> 確認是否持續區分類別中已有的值。如果需要傳回 true，否則傳回 false。C#中使用C#類別方法和屬性
        /// 聲明PropertyDescriptor的ShouldSerializeValue(object component) 方法
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        #region 封裝方法

        /// <summary>
        /// 設定指定之型別新值。
        /// PropertyDescriptor的 SetValue 方法，
        /// 改寫：這是 Band 型別，
        /// </summary>
        public override void SetValue(object component, object value)
        {
            // The collection indexer ignores null, so a null value leaves the slot unchanged.
            this.collection[this.index] = (Band)value;
        }
        #endregion
    }
}
