using System;
using System.ComponentModel;
using LanguageTool;


namespace DesignTimeTool
{
   // GlobalizedPropertyDescriptor derives from PropertyDescriptor which is an abstract class.
   public class GlobalizedPropertyDescriptor : PropertyDescriptor
   {
		/// <summary>
		/// Global switch shared by all descriptors; while set, names are shown untranslated and
		/// Text reads as null.
		/// </summary>
		public static bool StopTranslate = false;
      private PropertyDescriptor basePropertyDescriptor;
      private string strName = string.Empty;
      private string strDescription = string.Empty;
	  /// <summary>
	  /// True unless the two-argument constructor turns translation off for this property.
	  /// </summary>
	  private bool localize=true;

      // The GlobalizedPropertyDescriptor takes a property descriptor, retrieved from
      // the object using reflection, as a parameter.
      public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor)
         : base(basePropertyDescriptor)
      {
	      this.basePropertyDescriptor = basePropertyDescriptor;
      }

	  public GlobalizedPropertyDescriptor(bool localize, PropertyDescriptor basePropertyDescriptor)
		  : base(basePropertyDescriptor)
	  {
		  this.basePropertyDescriptor = basePropertyDescriptor;
		  this.localize = localize;
	  }

      // ATTRIBUTE COLLECTION
      // Returns the collection of attributes for this property. This can be used to find
      // out before runtime if an attribute is supported by this property. GlobalizedCategoryAttribute
      // attribute is checked in this function.
      public override AttributeCollection Attributes
      {
         get
         {
            // Get base attributes
            AttributeCollection acoll = basePropertyDescriptor.Attributes;

            // Check all attributes defined for the localization attribute
            foreach (Attribute att in acoll)
            {
              if (att is GlobalizedCategoryAttribute)
              {
                  GlobalizedCategoryAttribute attLoc = (GlobalizedCategoryAttribute)att;
					   // The table name is written into the shared attribute instance each time
					   // attributes are read, as Namespace.Class.TypeName.
					   attLoc.TableName = basePropertyDescriptor.ComponentType.Namespace + ".Class." + basePropertyDescriptor.ComponentType.Name;

              }
            }
            return acoll;
         }
      }

      // Tests whether the property value needs to be persisted. All base class functions
      // are called.
      public override bool CanResetValue(object component)
      {
         return basePropertyDescriptor.CanResetValue(component);
      }

      // Gets the type of the component this property is bound to. Base class function
      // is called.
      public override Type ComponentType
      {
         get { return basePropertyDescriptor.ComponentType; }
      }

      // Gets the name of the property as displayed on the screen. The name is looked up
      // from the language tool.
      public override string DisplayName
      {
         get
         {
			// Translated on every read rather than cached, so a language change or StopTranslate
			// takes effect at once.
			if(localize && !StopTranslate)
			{
				this.strName = LanguageTool.LangFuncs.GetString( basePropertyDescriptor.DisplayName );
			}
			else
			{
				this.strName = basePropertyDescriptor.DisplayName;
			}
			return this.strName;
         }
      }

      // Gets the description of this property which shows up when the property is the
      // focus. The description is always empty.
      public override string Description
      {
         get
         {
            string cat = string.Empty;
            string name = string.Empty;

            // Check attributes for localization attribute.
            foreach (Attribute att in basePropertyDescriptor.Attributes)
            {
               // Exact type match, so subclasses of GlobalizedPropertyAttribute are ignored here.
               if (att.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
               {
                  name = ((GlobalizedPropertyAttribute)att).Name;
                  cat  = ((GlobalizedPropertyAttribute)att).Table;
               }

               // Use a default name if non was provided in attribute.
               if (cat.Length == 0)
               {
                  cat = basePropertyDescriptor.ComponentType.Namespace + ".Class." +
                     basePropertyDescriptor.ComponentType.Name;
               }

               if (name.Length == 0)
               {
                  name = basePropertyDescriptor.DisplayName + "." + "";
               }

               // Whatever name and table were found, the description returned is always empty.
               this.strDescription = string.Empty;
            }
            return strDescription;
         }
      }

      // Returns the value of the property for a given object. Base class function
      // is called.
      public override object GetValue(object component)
      {
	     // While translation is stopped, Text reads as null for every component.
	     if(StopTranslate && basePropertyDescriptor.Name=="Text")
		 {
			return null;
		 }
         return basePropertyDescriptor.GetValue(component);
      }

      // Returns if the property is read only. Base class function is called.
      public override bool IsReadOnly
      {
         get { return basePropertyDescriptor.IsReadOnly; }
      }

      // Returns the identification of the property. Base class function is called.
      public override string Name
      {
         get { return basePropertyDescriptor.Name; }
      }

      // Returns the type of the property. Base class function is called.
      public override Type PropertyType
      {
         get { return basePropertyDescriptor.PropertyType; }
      }

      // Resets the value of the property. Base class function is called.
      public override void ResetValue(object component)
      {
         basePropertyDescriptor.ResetValue(component);
      }

      // Tests if the property needs to be made persistent. Base class function is
      // called.
      public override bool ShouldSerializeValue(object component)
      {
         return basePropertyDescriptor.ShouldSerializeValue(component);
      }

      // Sets the value of the property of the specified object.
		// base class function is called
      public override void SetValue(object component, object value)
      {
	      basePropertyDescriptor.SetValue(component,value); 
      }
   }
}
