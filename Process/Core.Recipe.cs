using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ControlsLib;

namespace Process
{
    /// <summary>
    /// Recipes: a recipe is the file RecipeView.RecipeFile(name), its elements bound to
    /// tags by name (RecipeElement: Name, Tag) and its records holding a value per element
    /// (RecipeData: Name and one column per element name).
    /// </summary>
    public partial class Core
    {
        /// <summary>
        /// Writes the record DataName of the recipe into its element tags (through WriteTag);
        /// an unknown recipe or record does nothing.
        /// </summary>
        public void WriteRecipetoTag(string RecipeName, string DataName)
        {
            DataSet ds = RecipeView.OpenRecipe(RecipeName);
            if (ds != null)
                WriteRecordtoTag(RecipeName, ds, RecipeView.GetRecordIndex(ds, DataName));
        }

        /// <summary>
        /// Writes the record whose index (from 0) RecordTag holds; an index outside the records does nothing.
        /// </summary>
        public void WriteRecipetoTagByNumber(string RecipeName, AnalogTag RecordTag)
        {
            DataSet ds = RecipeView.OpenRecipe(RecipeName);
            if (ds != null)
                WriteRecordtoTag(RecipeName, ds, (int)ReadValue(RecordTag));
        }

        /// <summary>
        /// Sets each element tag to its value in the record (an empty value is left out) and names
        /// the recipe and record in CurrentRecipeName / CurrentRecipeDataRecord.
        /// </summary>
        void WriteRecordtoTag(string RecipeName, DataSet ds, int Record)
        {
            DataTable RcpData = ds.Tables["RecipeData"];
            if (RcpData == null || Record < 0 || Record >= RcpData.Rows.Count)
                return;
            DataRow rec = RcpData.Rows[Record];
            foreach (DataRow dr in ds.Tables["RecipeElement"].Rows)
            {
                string name = dr["Name"].ToString();
                if (RcpData.Columns.Contains(name) && rec[name] != DBNull.Value && rec[name].ToString() != "")
                    WriteTag(dr["Tag"].ToString(), rec[name]);
            }
            SetCurrentRecipe(RecipeName, rec["Name"].ToString());
        }

        /// <summary>
        /// Stores the element tags' values into the record DataName and saves the recipe; an unknown
        /// recipe or record does nothing. RecipeViews of the recipe on the screen show the new values.
        /// </summary>
        public void ReadRecipefromTag(string RecipeName, string DataName)
        {
            DataSet ds = RecipeView.OpenRecipe(RecipeName);
            if (ds == null)
                return;
            int Record = RecipeView.GetRecordIndex(ds, DataName);
            if (Record < 0)
                return;
            DataRow rec = ds.Tables["RecipeData"].Rows[Record];
            foreach (DataRow dr in ds.Tables["RecipeElement"].Rows)
            {
                string name = dr["Name"].ToString();
                object tag;
                if (!rec.Table.Columns.Contains(name) || !m_TagsByName.TryGetValue(dr["Tag"].ToString(), out tag))
                    continue;
                AnalogTag at = tag as AnalogTag;
                rec[name] = (at != null) ? ReadValue(at).ToString(CultureInfo.InvariantCulture) : ((StringTag)tag).Value;
            }
            RecipeView.SaveRecipe(RecipeName, ds);
            SetCurrentRecipe(RecipeName, DataName);
            foreach (RecipeView rv in RecipeViews())
            {
                if (rv.RecipeName == RecipeName)
                    rv.LoadRecipe();
            }
        }

        void SetCurrentRecipe(string RecipeName, string DataName)
        {
            object tag;
            if (m_TagsByName.TryGetValue("CurrentRecipeName", out tag))
                SetStringtoTag((StringTag)tag, RecipeName);
            if (m_TagsByName.TryGetValue("CurrentRecipeDataRecord", out tag))
                SetStringtoTag((StringTag)tag, DataName);
        }

        /// <summary>
        /// The RecipeViews of the active page and popup.
        /// </summary>
        List<RecipeView> RecipeViews()
        {
            List<RecipeView> lst = new List<RecipeView>();
            ScreenFm[] fms = { ControlsLib.GlobalFunctions.ActivePage, ControlsLib.GlobalFunctions.ActivePopup };
            foreach (ScreenFm fm in fms)
            {
                if (fm == null)
                    continue;
                foreach (Control ctrl in fm.FormControls)
                {
                    if (ctrl is RecipeView)
                        lst.Add((RecipeView)ctrl);
                }
            }
            return lst;
        }

        /// <summary>
        /// Runs "NewRecord", "EditRecord" or "DeleteRecord" on the RecipeView numbered No (its No)
        /// of the active page or popup.
        /// </summary>
        public void SetRecipeView(string FunctionName, int No)
        {
            foreach (RecipeView rv in RecipeViews())
            {
                if (rv.No != No)
                    continue;
                switch (FunctionName)
                {
                    case "NewRecord":
                        rv.NewRecord();
                        break;
                    case "EditRecord":
                        rv.EditRecord();
                        break;
                    case "DeleteRecord":
                        rv.DeleteRecord();
                        break;
                }
            }
        }
    }
}
