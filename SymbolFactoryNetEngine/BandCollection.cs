using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Text;

namespace SymbolFactoryNetEngine
{
    /// <summary>
    ///  帶聚合 CollectionBase 與 ICustomTypeDescriptor 介面之集合類別。
    ///  Description:自訂義 class BandCollection，繼承 CollectionBase 類別加上實作 ICustomTypeDescriptor 介面，以便 PropertyGrid 能用來集合編輯此類別。
    /// </summary> 
    [Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Browsable(true)]
    public class BandCollection : CollectionBase, ICustomTypeDescriptor
    {
        /// <summary>
        /// Starts empty; bands are added through Add or the indexer, and every insert passes
        /// through OnInsert below.
        /// </summary>
        public BandCollection()
        {

        }

        /// <summary>將 Band 物件構成的集合中提取出某一個 Band 物件。
        /// Band 集合的 index 索引 (get,set)
        /// 進行 PropertyGrid或 屬性设置。。
        /// </summary>
        public Band this[int index]
        {
            get
            {
                // Goes through the non-generic List, so an index outside 0..Count-1 throws
                // ArgumentOutOfRangeException and a non-Band item would fail the cast.
                return ((Band)(List[index]));
            }
            set
            {
                // A null assignment is ignored without any error, so the slot keeps its old band.
                if (value != null)
                    List[index] = value;
            }
        }

        /// <summary>往 Band 物件構成的集合中添加一個 Band 物件。
        ///  Band 集合的 Add 方法
        /// 進行 PropertyGrid或 屬性设置。。
        /// </summary>
        public void Add(Band band)
        {
            // A null band is silently dropped, so Count only grows for real bands. The same band
            // instance can be added twice.
            if (band != null)
                List.Add(band);
        }

        /// <summary>多載1：從 Band 物件構成的集合中移除某一個 Band 物件。
        /// Band 集合的 Remove 方法
        /// 進行 PropertyGrid或 屬性设置。。
        /// </summary>
        public void Remove(Band band)
        {
            // Remove on the non-generic List throws for an item it does not contain, so the
            // Contains check turns a missing band into a no-op.
            if (List.Contains(band))
                List.Remove(band);
        }

        /// <summary>多載2：從 Band 物件構成的集合中移除某一個 Band 物件。
        ///  Band 集合的 Remove 方法
        /// 進行 PropertyGrid或 屬性设置。。
        /// </summary>
        public void Remove(int index)
        {
            // Check to see if there is a band at the supplied index.
            if (index < List.Count)
            {
                // Only the upper bound is checked; a negative index still reaches RemoveAt and
                // throws.
                List.RemoveAt(index);
            }
        }


        ///<summary>
        ///寫入前，改名第幾級色塊。
        ///進行 PropertyGrid或 屬性设置。 
        ///</summary>
        protected override void OnInsert(int index, object newObject)
        {
            Band newBand = newObject as Band;
            // Only a band whose caption is exactly 色塊 gets renamed. Any other caption, including
            // one already numbered, is kept as it is.
            if ((newBand != null) && (newBand.BandCaption.Equals("色塊")))
                newBand.BandCaption = string.Format("{0}", index + 1);
            // The caption must be changed before the base call, because the item is stored after
            // OnInsert returns.
            base.OnInsert(index, newObject);
        }

        #region  ICustomTypeDescriptor explicit interface definitions

        /// <summary>
        ///引發 ICustomTypeDescriptor的GetConverter() 事件，
        /// PropertyGrid 系統處理時，
        /// CollectionEditor.CollectionEditor用
        /// 進行 PropertyGrid或 屬性设置。。。
        /// </summary>
        public TypeConverter GetConverter()
        {
            // The true argument skips this class's own descriptor, so the call does not recurse
            // back into these methods.
            return TypeDescriptor.GetConverter(this, true);
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetEvents(Attribute[] attributes) 事件，PropertyGrid 系統處理時，CollectionEditor.CollectionEditor用 進行 PropertyGrid或 屬性设置。
        /// GetEvents() 方法
        /// </summary>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetEvents() 事件，PropertyGrid 系統處理時，CollectionEditor.CollectionEditor用 進行 PropertyGrid或 屬性设置
        /// GetEvents() 方法
        /// </summary>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetComponentName() 事件，PropertyGrid 系統處理時，CollectionEditor.CollectionEditor用 進行 PropertyGrid或 屬性设置
        /// GetComponentName() 方法
        /// </summary> 
        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetPropertyOwner(PropertyDescriptor pd) 事件，PropertyGrid 系統處理時，CollectionEditor.CollectionEditor用 進行 PropertyGrid或 屬性设置
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every band row reads its value from this collection, so the collection itself is
            // returned as the owner for any descriptor.
            return this;
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetAttributes() 事件，PropertyGrid 系統處理時，CollectionEditor.CollectionEditor用 進行 PropertyGrid或 屬性设置。 
        /// GetAttributes() 方法
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetProperties(Attribute[] attributes) 事件，PropertyGrid 系統處理時，CollectionEditor.CollectionEditor用 進行 PropertyGrid或 屬性设置。
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored; the grid always gets one row per band, and the
            // collection's own public properties are hidden.
            return DoGetProperties();
        }


        /// <summary>
        /// 改寫DoGetProperties()，添加進屬性設置欄中。 
        /// </summary>
        PropertyDescriptorCollection DoGetProperties()
        {
            //添加屬性
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

            // One descriptor is built per current index. Descriptors hold an index, so they must
            // be rebuilt after any add or remove, or they would point at shifted or missing bands.
            for (int i = 0; i < List.Count; i++)
            {
                //單個色塊構成
                BandPropertyDescriptor pd = new BandPropertyDescriptor(this, i);
                //添加屬性
                pds.Add(pd);
            }
            // For an empty collection this returns an empty set, so the grid shows no rows.
            return pds;
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetProperties() 事件，PropertyGrid 系統處理時，CollectionEditor.CollectionEditor用 進行 PropertyGrid或 屬性设置。
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // This parameterless form uses reflection (noCustomTypeDesc true) and returns the
            // collection's real properties, not the band rows.
            return TypeDescriptor.GetProperties(this, true);
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetEditor(Type editorBaseType) 事件，PropertyGrid 系統處理時，CollectionEditor.CollectionEditor用 進行 PropertyGrid或 屬性设置。
        /// </summary>
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetDefaultProperty() 事件，PropertyGrid 系統處理時，CollectionEditor.CollectionEditor用 進行 PropertyGrid或 屬性设置。
        /// </summary>
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetDefaultEvent() 事件，PropertyGrid 系統處理時，CollectionEditor.CollectionEditor用 進行 PropertyGrid或 屬性设置。
        /// </summary>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>
        /// 引發 ICustomTypeDescriptor的GetClassName() 事件。 
        /// </summary>
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }
        #endregion
    }
}
