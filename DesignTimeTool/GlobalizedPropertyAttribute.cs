/*
 * Attribute for properties that holds a name, a description and a table name as plain strings.
 * Only the name is set by the constructor; the others default to empty.
 * GlobalizedPropertyDescriptor reads Name and Table from it when it builds a description.
 */
using System;

namespace DesignTimeTool
{
   [AttributeUsage(AttributeTargets.Property, AllowMultiple=false, Inherited=true)]
   public class GlobalizedPropertyAttribute : System.Attribute
   {
      // attributes
      private string localizedName = string.Empty;
      private string description = string.Empty;
      private string table = string.Empty;

      public GlobalizedPropertyAttribute(string name)
      {
         localizedName = name;
      }

      // Localized name for the attribute
      public string Name
      {
         get	{ return localizedName; }
         set  { localizedName = value; }
      }

      // Description/hint for the attribute
      public string Description
      {
         get	{ return description; }
         set  { description = value; }
      }

      // Table name for the attribute
      public string Table
      {
         get	{ return table; }
         set  { table = value; }
      }
   }
}
