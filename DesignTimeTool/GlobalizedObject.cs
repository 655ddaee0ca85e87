using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace DesignTimeTool
{

   /// <summary>
   /// Exposes its own properties wrapped in GlobalizedPropertyDescriptor so the property grid shows
   /// translated names.
   /// </summary>
   public class GlobalizedObject : ICustomTypeDescriptor
   {
      private	PropertyDescriptorCollection pColl;
		
      // CUSTOM TYPE DESCRIPTOR
      // Returns the class name of this object.
      public string GetClassName()
      {
         // Passing true skips the custom descriptor and reads the type's real metadata, which
         // avoids calling back into this object and recursing.
         return TypeDescriptor.GetClassName(this, true);
      }

      // Returns a collection of custom attributes for this object.
      public AttributeCollection GetAttributes()
      {
         return TypeDescriptor.GetAttributes(this, true);
      }

      // Returns the name for this object.
      public string GetComponentName()
      {
         return TypeDescriptor.GetComponentName(this, true);
      }

      // Returns a type converter for this object.
      public TypeConverter GetConverter()
      {
         return TypeDescriptor.GetConverter(this, true);
      }

      // Returns the default event for this object.
      public EventDescriptor GetDefaultEvent()
      {
         return TypeDescriptor.GetDefaultEvent(this, true);
      }

      // Returns the default property for this object.
      public PropertyDescriptor GetDefaultProperty()
      {
         return TypeDescriptor.GetDefaultProperty(this, true);
      }

      // Returns an editor of the specified type for this object.
      public object GetEditor(Type editorBaseType)
      {
         return TypeDescriptor.GetEditor(this, editorBaseType, true);
      }

      // Returns the events for this object.
      public EventDescriptorCollection GetEvents(Attribute[] attributes)
      {
         return TypeDescriptor.GetEvents(this, attributes, true);
      }

      // Returns the events for this object.
      public EventDescriptorCollection GetEvents()
      {
         return TypeDescriptor.GetEvents(this, true);
      }

      // Returns the properties for this object.
      public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
      {
         // The wrapped collection is built once and cached; later calls return it even when a
         // different attribute filter is passed.
         if (pColl == null)
         {
            // Get the collection of properties 
            PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(this, attributes, true);
         
            // Create a new collection and fill it
            pColl = new PropertyDescriptorCollection(null);
            // Every property is wrapped with localization on, since the one-argument constructor
            // defaults localize to true.
            foreach (PropertyDescriptor baseProp in baseProps)
            {
               // Create a GlobalizedPropertyDescriptor for each property in the collection.
               // GlobalizedPropertyDescriptor uses the language tool for localizing the
               // property names.
               pColl.Add(new GlobalizedPropertyDescriptor(baseProp));
            }
         }
         return pColl;
      }

      // Returns the properties for this object.
      public PropertyDescriptorCollection GetProperties()
      {
         // Shares the same cache as the filtered overload, so whichever is called first fixes the
         // contents.
         if (pColl == null)
         {
            // Get the collection of properties 
            PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(this, true);
         
            // Create a new collection and fill it
            pColl = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor baseProp in baseProps)
            {
               // Create a GlobalizedPropertyDescriptor for each property in the collection.
               // GlobalizedPropertyDescriptor uses the language tool for localizing the
               // property names.
               pColl.Add(new GlobalizedPropertyDescriptor(baseProp));
            }
         }
         return pColl;
      }

      // Returns the property owner for the specified property. Base class function
      // called.
      public object GetPropertyOwner(PropertyDescriptor pd)
      {
         // Properties belong to this object itself, so the grid reads and writes values here.
         return this;
      }
   }
}
