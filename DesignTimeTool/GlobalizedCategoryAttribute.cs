using System;
using System.ComponentModel;
using LanguageTool;


namespace DesignTimeTool
{
   /// <summary>
   /// Inherited so overriding properties keep the translated category.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property, AllowMultiple=false, Inherited=true)]
   public class GlobalizedCategoryAttribute : CategoryAttribute
   {

      private string strTableName = string.Empty;
		private string strAppend = string.Empty;
      // Constructor
      public GlobalizedCategoryAttribute() : base()
      {   }
      // Constructor
      public GlobalizedCategoryAttribute(string name) : base(name)
      {   }
		/// <summary>
		/// strAppend is added after translation, so it is never itself looked up in the language
		/// table.
		/// </summary>
		public GlobalizedCategoryAttribute(string name, string strAppend) : base(name)
		{
			this.strAppend = strAppend;
		}
      // Table name. Gets the name of the table into which the localized strings.
	// are located. Allows for multiple tables to be used.
      public string TableName
      {
         get { return strTableName; }
         set { strTableName = value; }
      }

      // Returns the localized string from the language tool. Base class function
      // is overridden.
      protected override string GetLocalizedString(string value)
      { 
         // The base result is overwritten at once; only the language tool decides the text.
         string transString = base.GetLocalizedString(value);
			transString=LanguageTool.LangFuncs.GetString(value);

      // An empty lookup means no translation exists, so the untranslated category name is shown
      // instead.
      if (transString == string.Empty)
         {
            transString = value;
         }

			transString += strAppend;

			return transString;
      }
   }
}
