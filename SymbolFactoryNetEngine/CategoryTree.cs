using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using System.Reflection;
using LanguageTool;
using NetToolKit;

namespace SymbolFactoryNetEngine
{
	/// <summary>
	/// Class to fill TreeView with .cat files
	/// </summary>
	public class CategoryTree
	{
		// Control for displaying categories
		ListBox treeContent = null;
		// Collection of cat-type files
		static ArrayList categoryArray = new ArrayList();
		// Absolute path for .cat file Read via a File Open dialog box
		string _directoryPath = null;
		// Current category file
		Category _categoryFile = null;
		// Index of selected item in the directoryView control
		int _selectedIndex = -1;

		// Notify callback delegate definition
		public delegate void NotifyCategoryTreeSelChangedDelegate();
		// Notify callback to be set by upper level callers.
		public NotifyCategoryTreeSelChangedDelegate callbackNotifyCategoryTree;

		public CategoryTree() {}

		public CategoryTree(ListBox treeControl, string path)
		{
			treeContent = treeControl;
			// over write the control's default related event
			treeContent.SelectedIndexChanged +=
				new System.EventHandler(this.OnTreeContent_SelectedIndexChanged);
            
			if(path == null)
				return;
			_directoryPath = path;
		}

		/// <summary>
		/// Properties
		/// </summary>
		public string CategoryPath
		{
			get { return _directoryPath; }
			set
			{
				Assembly localAssembly = Assembly.GetAssembly(typeof(Symbol));
				string installedInPath = localAssembly.Location;
                
				if(value.Length == 0)
				{
					_directoryPath = Application.StartupPath;
					return;
				}

				if(value.IndexOf(':') != -1 || Path.IsPathRooted(value))
				{
					_directoryPath = NetToolKit.NetString.AppendBackslash(value);
					return;
				}
				if(value.StartsWith(@"\") == true)
					value = value.Remove(0,1);

				_directoryPath = NetToolKit.NetString.AppendBackslash(
					NetToolKit.NetString.AppendBackslash(Application.StartupPath) + value);
			}
		}

		public Category CategoryFile { get {return _categoryFile;} set {_categoryFile = value;}}

		public int SelectedIndex
		{
			get
			{
				return _selectedIndex;
			}
			set
			{
				_selectedIndex = value;
			}
		}

		public int CategoryCount
		{
			get
			{
				if(this.treeContent != null)
					return treeContent.Items.Count;
				else
					return 0;
			}
		}

		/// <summary>
		/// Returns complete path for the specified componentPath.
		/// </summary>
		/// <param name="componentPath">Component path</param>
		/// <returns>Category path</returns>
		static public string GetCategoryPath(string componentPath)
		{
			if(componentPath == null || componentPath == string.Empty
				|| Directory.Exists(componentPath) == false)
				return @"Categories";
			return componentPath;
		}

		/// <summary>
		/// Resets the state of the object.
		/// </summary>
		/// <returns>void</returns>
		public void Reset()
		{
			CategoryFile = null;
			if(treeContent != null)
				treeContent.Items.Clear();
			if(categoryArray != null)
				categoryArray.Clear();
		}

		/// <summary>
		/// Reads directory and fills the tree of .cat files
		/// </summary>
		/// <returns>1 if successfull otherwise -1</returns>
		public int FillTree()
		{
			if(treeContent == null) return -1;
			if(_directoryPath == null || _directoryPath.Length < 1)	return -1;
			treeContent.BeginUpdate();
			this.Reset();
			// Get all .cat files
			string[] fileNames;
			try
			{
				fileNames = Directory.GetFiles(CategoryPath, "*.cat");
			}
			catch
			{
				treeContent.EndUpdate();
				return -1;
			}
			if(fileNames == null || fileNames.Length == 0)
			{
				treeContent.EndUpdate();
				return -1;
			}
			// C# sorting
			Array.Sort(fileNames);

			categoryArray = new ArrayList(fileNames.Length);
			string drive = null;
			string dir = null;
			string name = null;
			string ext = null;
			int index;
			for(index = 0; index < fileNames.Length && index < 1000; index++)
			{
				// ignore return value as really don't need them
				NetToolKit.NetFile.SplitPath(fileNames[index], ref drive, ref dir, ref name, ref ext);
				Category newCategoryFile = new Category();
				newCategoryFile.Path = this.CategoryPath;
				newCategoryFile.FileName= name;
				newCategoryFile.ReadCategoryFile(true);
				categoryArray.Add(newCategoryFile);
			}
			categoryArray.Sort();
			// Populate the Control
			treeContent.Sorted = false;
			for(int i = 0; i <categoryArray.Count ; i++)
			{
				Category ccS = categoryArray[i] as Category;
				treeContent.Items.Add(LangFuncs.GetString(ccS.Description));
			} //for
			treeContent.EndUpdate();
			return 1;
		}

		public void FillTree(ArrayList descriptionList)
		{
			if(this.treeContent.Items != null)
				this.treeContent.Items.Clear();
			for(int i = 0; i <descriptionList.Count ; i++)
				this.treeContent.Items.Add(descriptionList[i]);
		}

		// callback
		private void OnTreeContent_SelectedIndexChanged(object sender,
			System.EventArgs e)
		{
			if(_selectedIndex == treeContent.SelectedIndex)
				return;
			int newIndex = treeContent.SelectedIndex;
			if(newIndex >= 0 && newIndex < categoryArray.Count)
			{
				CategoryFile = (Category) categoryArray[newIndex];
				CategoryFile.OpenFile(System.IO.FileAccess.Read);
				CategoryFile.ReadCategoryHeader();
				CategoryFile.CloseFile();
			}
			else
				CategoryFile = null;
			if(this.callbackNotifyCategoryTree != null)
				this.callbackNotifyCategoryTree();
		}

		/// <summary>
		/// Selects and loads a cat-type file to display
		/// </summary>
		/// <param name="name">Pathless name of the file</param>
		/// <returns>1 if successfull otherwise -1</returns>
		public int SelectByName(string name)
		{
			for(int i = 0; i < categoryArray.Count; i++)
			{
                
				int cmp = String.Compare(name,
					((Category) categoryArray[i]).FileName, true ,CultureInfo.InvariantCulture);
				if(cmp == 0)
					return SelectByIndex(i);
			}
			return -1;
		}

		/// <summary>
		/// Selects and loads a cat-type file to display
		/// </summary>
		/// <param name="index">Index of the file to load and display</param>
		/// <returns>1 if successfull otherwise -1</returns>
		public int SelectByIndex(int index)
		{
			if(index < 0 || index >= categoryArray.Count)
				return -1;
			if(SelectedIndex == index)
				this.OnTreeContent_SelectedIndexChanged(null, null);
			treeContent.Refresh();
			treeContent.SetSelected( index, true);
			return 1;
		}

		// <testing_code>
		public int GetCategoryNameAndSymbolIndex(long symbolHandle,
			string categoryPath, out string categoryName)
		{
			categoryName = null;
			string[] fileNames = Directory.GetFiles(categoryPath, "*.cat");
			if(fileNames == null || fileNames.Length == 0) return -1;

			string drive = null;
			string dir = null;
			string name = null;
			string ext = null;
			for(int index = 0; index < fileNames.Length && index < 1000; index++)
			{
				// ignore return value as really don't need them
				NetToolKit.NetFile.SplitPath(fileNames[index], ref drive, ref dir, ref name, ref ext);
				Category newCategoryFile = new Category();
				newCategoryFile.Path = categoryPath;
				newCategoryFile.FileName= name;
				newCategoryFile.ReadCategoryFile(false);
				int iIndex = newCategoryFile.GetIndexFromHandle((long)symbolHandle);
				if(iIndex != -1)
				{
					categoryName = name;
					return iIndex;
				}
			}//for
                    
			return -1;
		}

		// </testing_code>
	} // CategoryTree
}
