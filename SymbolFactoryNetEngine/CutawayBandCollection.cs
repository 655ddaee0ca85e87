/*
 * Keeps a list of cutaway bands and presents it to property-grid style tooling, plus a converter
 * that turns one band into text or a constructor call. Add hooks each band's change callback to
 * NotifyBandChange, which relays to whoever set callbackBandCollectionChangeNotify, and the Remove
 * overloads unhook it. Through ICustomTypeDescriptor the collection exposes one
 * CutawayBandPropertyDescriptor per band instead of its own properties.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace SymbolFactoryNetEngine
{
	/// <summary>
	/// Summary description for CutawayBandCollection.
	/// </summary>
	[Serializable]
		[Browsable(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]

		public class CutawayBandCollection : CollectionBase, ICustomTypeDescriptor
	{
		public delegate void NotifyBandCollectionChangeDelegate();
		/// <summary>
		/// NonSerialized keeps serialization of the collection from following the delegate into its
		/// subscribers.
		/// </summary>
		[NonSerialized]
		public NotifyBandCollectionChangeDelegate callbackBandCollectionChangeNotify;

		public CutawayBandCollection()
		{
		}

		public CutawayBands this[int index]
		{
			get
			{
				return (CutawayBands) base.List[index];
			}
			set
			{
				// Null is dropped. A replacement goes through CollectionBase.OnSet, not OnInsert,
				// so it is neither renamed nor hooked to NotifyBandChange.
				if(value != null)
					base.List[index] = value;
			}
		}

		public void Add(CutawayBands band)
		{
			if(band != null)
			{
				band.callbackBandChangeNotify +=
					new CutawayBands.NotifyBandChangeDelegate(this.NotifyBandChange);
				// Adding through base.List runs OnInsert first with the current count as index, so
				// a third band added with the placeholder caption becomes "Band 3".
				base.List.Add(band);

			}
		}
		public void Remove(CutawayBands band)
		{
			if(base.List.Contains (band))
			{
				// The new delegate equals the one added in Add because delegates match by target
				// and method, so -= removes that subscription.
				if(band.callbackBandChangeNotify != null)
					band.callbackBandChangeNotify -= new CutawayBands.NotifyBandChangeDelegate(this.NotifyBandChange);
				base.List.Remove( band );
			}
		}
		public void Remove(int index)
		{
			// Indexes at or past the count are ignored instead of raising.
			if(index < base.List.Count)
			{
				if(((CutawayBands) base.List[index]).callbackBandChangeNotify != null)
					((CutawayBands) base.List[index]).callbackBandChangeNotify -=
						new CutawayBands.NotifyBandChangeDelegate(this.NotifyBandChange);
				base.List.RemoveAt( index );
			}
		}

		protected override void OnInsert(int index, object newObject)
		{
			CutawayBands band = newObject as CutawayBands;
			// Only the exact placeholder caption is replaced; inserting it at index 0 gives "Band
			// 1", other captions stay.
			if(band != null)
				if(band.BandCaption.Equals("Unexpected Text Found"))
					band.BandCaption = "Band " + (index + 1).ToString();
			base.OnInsert (index, newObject);
		}

		public void NotifyBandChange()
		{
			if(this.callbackBandCollectionChangeNotify != null)
				this.callbackBandCollectionChangeNotify();
		}

		#region ICustomTypeDescriptor Members

		/// <summary>
		/// The true argument makes TypeDescriptor skip this object's own ICustomTypeDescriptor, so
		/// these forwarding methods do not call back into themselves.
		/// </summary>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true); ;
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		/// <summary>
		/// The attribute filter is ignored; three bands yield three descriptors, for indexes 0, 1
		/// and 2 in list order.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return NewGetProperties();
		}

		private PropertyDescriptorCollection NewGetProperties()
		{
			PropertyDescriptorCollection pdseFinal = new PropertyDescriptorCollection(null);

			for(int index = 0; index < base.List.Count; index ++)
			{
				CutawayBandPropertyDescriptor cutawayBandD =
					new CutawayBandPropertyDescriptor(this, index);
				pdseFinal.Add(cutawayBandD );
			}// for
			return pdseFinal;
		}

		/// <summary>
		/// The parameterless form returns the type's ordinary properties, so only callers passing
		/// attributes get the per-band list.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return TypeDescriptor.GetProperties(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		#endregion
	}

	/// <summary>
	/// Summary description for CutawayBandConverter.
	/// </summary>
	public class CutawayBandConverter : TypeConverter
	{
		public CutawayBandConverter()
		{
		}
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return true;

			if(destinationType == typeof(string))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override Object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
			object value, Type destinationType)
		{
			if(destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
				value is CutawayBands)
			{
				CutawayBands band = value as CutawayBands;
				// The parameter types must follow the constructor's order, and the value array
				// below uses the same order; without such a constructor the call falls through to
				// the base converter.
				ConstructorInfo ci = typeof(CutawayBands).GetConstructor(
					new Type[] {typeof(double), typeof(int), typeof(bool),
								  typeof(CutawayBandStyleOptions), typeof (System.Drawing.Color),
								  typeof(string)});

				if(ci != null)
				{
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci,
						new object[] {band.BandBreakPoint, band.BandIntBreakPoint, band.DiscreteValue,
										 band.BandStyle, band.BandColor, band.BandCaption});
				}
			}
			else if(destinationType == typeof(string) && value is CutawayBands)
				return this.BandDescription(context, culture, value, destinationType);

			return base.ConvertTo(context, culture,
				value, destinationType);
		}
		private Object BandDescription (ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
			object value, Type destinationType)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if(destinationType == typeof(string) && value is CutawayBands)
			{
				CutawayBands bands = value as CutawayBands;
				if(bands != null)
				{
					// Captions under four characters are shown unchanged. Longer ones split after
					// four characters, so "0000:This is a cool text" passes "0000" and ":This is a
					// cool text" to LangFuncs.GetString.
					string caption = bands.BandCaption;
					// 0000:This is a cool text
					if(caption.Length < 4)
						sb.Append(caption);
					else
					sb.Append(LanguageTool.LangFuncs.GetString(
						caption.Substring(0, 4),
						caption.Substring(4,
						caption.Length - 4)));
				}
			}
			return sb.ToString();
		}
	}
}
