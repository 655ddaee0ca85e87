using System;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Collections;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using NetToolKit;
using LanguageTool;

namespace SymbolFactoryNetEngine
{
	/// <summary>
	/// Summary description for Category.
	/// </summary>
	public class Category : IComparable, IDisposable
	{
		// Symbols read from the category file
		protected ArrayList categorySymbol;
		// Stream used when creating a new category file
		protected FileStream categoryFileStream;
		protected ResXResourceWriter resourceWriter;
		protected ResXResourceReader resourceReader;
		// Pathless name of the category file
		string catFileName;
		// Directory of the category file
		string catFilePath;
		protected Catheader categoryFileHeader;

		// Descriptions of all categories read so far
		internal static ArrayList tempCategoryDescriptionList = new ArrayList(100);

		/// <summary>
		/// Method Initialization
		/// </summary>
		public Category()
		{
			this.InitcatHeader();
		}

		~Category()
		{
			this.CloseFile(); // (close resource and file)
		}

		/// <summary>
		/// Methods
		/// </summary>

		protected bool IsCategorFile
		{
			// A member to check if the file is an .cat file
			get
			{
				if(this.categoryFileHeader.ID[0]=='C' && this.categoryFileHeader.ID[1]=='A' &&
					this.categoryFileHeader.ID[2]=='T')
					return true;
				else
					return false;
			}
		}

		public string FileName
		{
			get{return this.catFileName;}
			set
			{
				this.catFileName = value;
				int len =this.catFileName.Length;
			}
		}

		public string Path
		{
			get { return this.catFilePath; }

			set
			{
				this.catFilePath = NetString.AppendBackslash(value) ;
				if(this.catFilePath == null || this.catFilePath.Length == 0)
					this.catFilePath =  string.Empty;
			}

		}

		public string Description
		{
			get
			{
				if(this.categoryFileHeader.Description != null)
					return new string(this.categoryFileHeader.Description);
				else
					return string.Empty;
			}

			set
			{
				if(value == null)
					this.categoryFileHeader.Description = string.Empty.ToCharArray();
				else
					this.categoryFileHeader.Description = value.ToCharArray();
				return;
			}
		}

		public Int16 SymbolCount
		{
			get {return this.categoryFileHeader.Count;}
			set {this.categoryFileHeader.Count = value;}
		}

		public ArrayList GetCategoryCollection()
		{
			return tempCategoryDescriptionList;
		}

		/// <summary>
		/// close file or resource
		/// </summary>
		/// <returns>true if success</returns>
		public bool CloseFile()
		{
			this.closeWriter();
			this.closeReader();
			if(this.categoryFileStream != null)
			{
				this.categoryFileStream.Close(); this.categoryFileStream = null;
			}
			return true;
		}

		//--- utilities ---
		void closeWriter()
		{
			if(this.resourceWriter == null) return;
			this.resourceWriter.Close();
			this.resourceWriter.Dispose();
			this.resourceWriter = null;
		}
		void closeReader()
		{
			if(this.resourceReader == null) return;
			this.resourceReader.Close();
			this.resourceReader = null;
		}


		/// <summary>
		/// Initialize Category file header
		/// </summary>
		/// <param name="void">void</param>
		/// <returns>void</returns>
		public void InitcatHeader()
		{
			this.categoryFileHeader.ID = new char[4];
			this.categoryFileHeader.ID[0] = 'C'; this.categoryFileHeader.ID[1] = 'A'; this.categoryFileHeader.ID[2] = 'T';
			this.categoryFileHeader.Version =1;
			this.categoryFileHeader.Description= new char[41];
			this.categoryFileHeader.Count = 0;
		}

		public bool IsFileOpen()
		{
			return (this.categoryFileStream != null);
		}

		public string GetCompleteFileName()
		{
			return this.catFilePath + this.catFileName;
		}

		public bool SetcompleteFilename(string Filename)
		{
			string dirname = null;
			string subdirs = null;
			string name = null;
			string extension = null;
			NetFile.SplitPath(Filename, ref dirname, ref subdirs, ref name, ref extension);
			// (preserve sub directory: subdirs already starts with the root in dirname)
			this.Path = subdirs;
			this.FileName = name;
			return true;
		}

		/// <summary>
		/// Opens a file with the specified flags.
		///  <param name="flags">access mode</param>
		/// <returns>-1 == failure</returns>
		/// </summary>
		public int OpenFile( System.IO.FileAccess flags)
		{
			int result = -1;
			string filename = GetCompleteFileName();
			if(filename == null || System.IO.File.Exists(filename) == false)
				return result;
			if(flags == System.IO.FileAccess.Read)
				result = this.OpenReader();
			else if(flags == System.IO.FileAccess.Write)
				result = this.OpenWriter();
			else if(flags == System.IO.FileAccess.ReadWrite)
			{
				int writer = this.OpenWriter();
				int reader = this.OpenReader();
				if(writer == -1 || reader == -1)
					result = -1;
				else
					result = reader;
			}
			return result;
		}

		protected int OpenReader()
		{
			if(this.resourceReader != null)
			{
				this.resourceReader.Close();
				this.resourceReader = null;
			}
			this.resourceReader = new ResXResourceReader(this.catFilePath + this.catFileName);
			if(this.resourceReader == null)	return -1;
			return 1;
		}

		protected int OpenWriter()
		{
			if(this.resourceWriter != null) return -1;
			this.resourceWriter = new ResXResourceWriter(this.catFilePath + this.catFileName);
			if(this.resourceWriter == null) return -1;
			return 1;
		}

		/// <summary>
		/// Create a cat-type file for writing
		/// </summary>
		/// <returns>1 if successfull otherwise -1</returns>
		public int CreateEmptyCategoryFile()
		{
			string emptyStr = string.Empty;
			if((this.catFilePath == emptyStr) || (this.catFileName == emptyStr) || (this.Description == emptyStr))
				return -1;
			string psPath = NetString.AppendBackslash(this.catFilePath);
			psPath = psPath + this.catFileName;
			if(this.catFileName.EndsWith(".cat")==false)
			{
				this.catFileName = this.catFileName + ".cat";
				psPath = psPath + ".cat";
			}
			// if existing return
			if(System.IO.File.Exists(psPath)) return -1;
			this.categoryFileStream = System.IO.File.Create(psPath);
			if(this.categoryFileStream == null) return -1;
			if(this.resourceWriter != null)
				this.closeWriter();
			this.resourceWriter = new ResXResourceWriter(this.categoryFileStream);
			this.writeCatHeader();
			// close and open
			this.CloseFile();
			return 1;
		}

		/// <summary>
		/// Writes the .cat file header resource.
		/// </summary>
		/// <returns>always -1</returns>
		int writeCatHeader()
		{
			if(this.resourceWriter == null) return -1;
			this.WriteSymbolToResource(this.resourceWriter, this.categoryFileHeader);
			return -1;
		}

		/// <summary>
		/// Reconstructs cat-type file header
		/// </summary>
		/// <param name="void">void</param>
		/// <returns>if successfull 1 otherwise -1</returns>
		public int ReadCategoryHeader()
		{
			int result = -1;
			if(System.IO.File.Exists(this.catFilePath + this.catFileName) == false)
				return result;
			ResXResourceReader reader = new ResXResourceReader(this.catFilePath + this.catFileName);
			if(reader == null) return result;
			foreach(DictionaryEntry de in reader)
			{
				if(de.Key.ToString()=="CategoryHeader")
				{
					this.categoryFileHeader = ReadHeaderFromTable(de.Value as Hashtable);
					result = 1;
					break;
				}
			}
			reader.Close();
			return result;
		}

		Catheader DecodeHeader(string category)
		{
			Catheader catHeader = new Catheader();
			if(category == null) return catHeader;
			category = category.Trim();
			byte[] byGifBlocks = System.Convert.FromBase64String(category);
			catHeader.ID = new char[4];
			catHeader.ID[0] = System.Convert.ToChar(byGifBlocks[0]);
			catHeader.ID[1] = System.Convert.ToChar(byGifBlocks[1]);
			catHeader.ID[2] = System.Convert.ToChar(byGifBlocks[2]);
			catHeader.ID[3] = System.Convert.ToChar(byGifBlocks[3]);

			string sDesc = string.Empty;
			int count = 0;
			for(int k=byGifBlocks.Length-1; k >= 0; k--)
			{
				if(byGifBlocks[k] == 11) //(vertical tab)
					continue;
				if(byGifBlocks[k] == 3 && byGifBlocks[k-1] == 0)
					break;
				sDesc = sDesc + Convert.ToChar(byGifBlocks[k]);
				count++;
			}
			sDesc = NetToolKit.NetString.Reverse(sDesc);
			catHeader.Description = sDesc.ToCharArray();
			bool itExist = false;
			for(int c=0; c < Category.tempCategoryDescriptionList.Count; c++)
			{
				string symDesc = (string) Category.tempCategoryDescriptionList[c];
				if(symDesc == sDesc)
				{
					itExist = true;
					break;
				}
			}
			if(itExist == false)
				Category.tempCategoryDescriptionList.Add(sDesc);
			return catHeader;
		}

		/// <summary>
		/// Reconstructs cat-type file (internal use only)
		/// </summary>
		/// <param name="headerOnly">If true read only headers</param>
		/// <returns>if successfull 1 otherwise -1</returns>
		public int ReadCategoryFile(bool headerOnly)
		{
			int result = -1;
			ArrayList tempArray = null;
			if(System.IO.File.Exists(this.catFilePath + this.catFileName) == false)
				return result;
			ResXResourceReader reader = new ResXResourceReader(this.catFilePath + this.catFileName);
			if(reader == null) return result;
			// free memory if exist
			if(this.categorySymbol != null)
			{
				this.categorySymbol.Clear();
				this.categorySymbol = null;
			}
			if(headerOnly)
			{
				int bResult = -1;
				foreach(DictionaryEntry de in reader)
				{
					if(de.Key.ToString()=="CategoryHeader")
					{
						Catheader catH = ReadHeaderFromTable(de.Value as Hashtable);
						string temp2= new string(catH.Description);
						if(Category.tempCategoryDescriptionList.Contains(temp2)==false)
							Category.tempCategoryDescriptionList.Add(temp2);
						this.categoryFileHeader.Description = catH.Description;
						bResult = 1;
						break;
					}
				}
				reader.Close();
				return bResult;
			}
			System.Collections.IDictionaryEnumerator Enumerator = reader.GetEnumerator();
			while (Enumerator.MoveNext())
			{
				DictionaryEntry de = (DictionaryEntry) Enumerator.Current;
				if(de.Key.ToString()=="CategoryHeader")
				{
					Catheader catH = new Catheader();
					catH.ID = new char[4];
					catH.Description = new char[41];
					try
					{
						catH = ReadHeaderFromTable(de.Value as Hashtable);
						this.categoryFileHeader.Count = catH.Count;
						this.categoryFileHeader.Description = catH.Description;
						this.categoryFileHeader.ID = catH.ID;
						this.categoryFileHeader.Version = catH.Version;
					}
					catch(Exception){}
				}
				else
				{
					if(tempArray == null)
						tempArray = new ArrayList(1);
					tempArray.Add(this.ReadSymbolFromTable(de.Value as Hashtable));
				}
			}
			if(tempArray != null && tempArray.Count > 0)
			{
				if(this.categorySymbol != null)
				{
					this.categorySymbol.Clear();
					this.categorySymbol = null;
				}
				this.categorySymbol = new ArrayList(tempArray.Count + 1);
				for(int t=0; t<tempArray.Count; t++)
					this.categorySymbol.Add(tempArray[t]);
				for(int i=0; i<tempArray.Count; i++)
				{
					// The data stays encrypted, as AppendSymbol writes it back; readers decrypt it.
					CategorySymbol sym = (CategorySymbol) tempArray[i];
					if(sym.SymbolIndex < this.categorySymbol.Count)
						this.categorySymbol[sym.SymbolIndex] = sym;
					else
						this.categorySymbol[i] = sym;
				}
				tempArray.Clear(); tempArray = null;
			}
			reader.Close();
			return 1;
		}

		static public string EncryptData(byte[] data)
		{
			string base64String = null;
			if(data == null)
				return null;
			RijndaelManaged myRijndael = new RijndaelManaged();
			byte[] key = new byte[16]; // placeholder key
			byte[] IV = new byte[16]; // placeholder IV
			ICryptoTransform encryptor = myRijndael.CreateEncryptor(key, IV);
			MemoryStream msEncrypt = new MemoryStream();
			System.Security.Cryptography.CryptoStreamMode csMode = System.Security.Cryptography.CryptoStreamMode.Write;
			System.Security.Cryptography.CryptoStream csEncrypt = new System.Security.Cryptography.CryptoStream(msEncrypt, encryptor, csMode);
			csEncrypt.Write(data, 0, data.Length);
			csEncrypt.FlushFinalBlock();
			byte[] byEncBuff = msEncrypt.GetBuffer();
			base64String = System.Convert.ToBase64String(byEncBuff, 0, (int)msEncrypt.Length);
			csEncrypt.Close();
			msEncrypt.Close();
			myRijndael.Clear();
			return base64String;
		}

		string DecryptData(string encryptBASE64Str) // base64
		{
			string sTemp = null;
			if(encryptBASE64Str == null)
				return sTemp;
			RijndaelManaged myRijndael = new RijndaelManaged();
			byte[] key = new byte[16]; // placeholder key
			byte[] IV = new byte[16]; // placeholder IV
			ICryptoTransform decryptor = myRijndael.CreateDecryptor(key, IV);
			byte[] encBytes = System.Convert.FromBase64String(encryptBASE64Str);
			MemoryStream msDecrypt = new MemoryStream(encBytes);
			System.Security.Cryptography.CryptoStreamMode csMode = System.Security.Cryptography.CryptoStreamMode.Read;
			System.Security.Cryptography.CryptoStream csDecrypt = new System.Security.Cryptography.CryptoStream(msDecrypt, decryptor, csMode);
			StreamReader srDecrypt = new StreamReader(csDecrypt);
			// Read the decrypted bytes from the decrypting stream and place them in a string.
			sTemp = srDecrypt.ReadToEnd();
			myRijndael.Clear();
			msDecrypt.Close();
			srDecrypt.Close();
			csDecrypt.Close();
			return sTemp;
		}

		/// <summary>
		/// Get one symbol from file
		/// </summary>
		/// <param name="index">Zero based index</param>
		/// <param name="symbol">Contains symbol returned from the file.</param>
		/// <param name="flags">
		///	0x00000001	Read Symbol Description (by default always reads
		///										 the Symbol Header)
		///	0x00000002  Read ThumbNail
		///	0x00000004	Read Symbol Data
		///	0x00000007	Get all </param>
		/// <returns>Returns 1 if successfull, -1 otherwise.</returns>
		public int ReadSymbolFromFile(int index, ref Symbol symbol, long flags)
		{
			return this.ReadSymbolFromFile(index, ref symbol, flags, false);
		}

		public int ReadSymbolFromFile(int index, ref Symbol symbol, long flags, bool doNotOptimize)
		{
			try
			{
				int result = -1;
				if(symbol == null) return result;
				if(this.IsCategorFile == false) return result;
				if(index >= this.categoryFileHeader.Count)  return result;
				if(this.categorySymbol == null)
				{
					this.ReadCategoryFile(false);
					if(this.categorySymbol == null) return result;
				}
				if(index >= this.categorySymbol.Count) return -1;
				CategorySymbol every = (CategorySymbol) this.categorySymbol[index];
				symbol.SymbolHandle = every.SymbolHandle;
				symbol.SymbolType = (SymbolTypeOptions) every.SymbolType;
				symbol.CategoryName = this.FileName;
				symbol.SymbolIndex = index;
				if((flags & 0x00000001)>0)
					symbol.Description = every.Description;
				if((flags & 0x00000002)>0 && every.ThumbSize > 0)
					symbol.ThumbData = every.ThumbData;
				if((flags & 0x00000004)>0 && every.DataSize > 0)
					symbol.Data = this.DecryptData(every.Data);
			}//try
			catch(Exception ex)
			{
				string msgE = ex.Message;
				return -1;
			}
			return 1;
		}

		//---------------------------------------generic-----------
		public string ReadSymDesc(int index)
		{
			if(index >= this.categorySymbol.Count || index < 0)
				return string.Empty;
			string pDesc = DecryptData(((CategorySymbol)this.categorySymbol[index]).Description);
			return pDesc;
		}

		public Int16 WriteSymDesc(int index, string description)
		{
			if(index >= this.categorySymbol.Count || index < 0)
				return -1;
			string encrypData = Category.EncryptData(NetToolKit.NetString.StringToByteArray(description));
			CategorySymbol sym = (CategorySymbol)this.categorySymbol[index];
			return 1;
		}
		public Int16 ReadSymData(int index, out string symData)
		{
			symData = null;
			if(index >= this.SymbolCount || index < 0)
				return -1;
			if(((CategorySymbol)this.categorySymbol[index]).DataSize == 0)
				return -1;
			symData = DecryptData(((CategorySymbol)this.categorySymbol[index]).Data);
			return 1;
		}

		public int GetIndexFromHandle(long handle)
		{
			// Avoid partially constructed categories
			if(handle <= 0 || this.categorySymbol == null)
				return -1;
			for(int count=0; count < this.categorySymbol.Count; count++)
			{
				if(((CategorySymbol)this.categorySymbol[count]).SymbolHandle == handle)
					return count;
			}//for
			// not found
			return -1;
		}

		public Int16 AppendSymbol(CategorySymbol symbol)
		{
			if(this.categorySymbol == null)
			{
				this.categorySymbol = new ArrayList(1);
				this.categorySymbol.Add(symbol);
			}
			else
			{
				if(symbol.SymbolIndex  < this.categorySymbol.Count)
					this.categorySymbol.Insert(symbol.SymbolIndex, symbol);
				else
					this.categorySymbol.Add(symbol);
			}
			int success = OpenFile(System.IO.FileAccess.ReadWrite);
			if(success != -1)
			{
				this.categoryFileHeader.Count++;
				// rewrite category header
				this.WriteSymbolToResource(this.resourceWriter, this.categoryFileHeader);
				foreach(CategorySymbol item in this.categorySymbol)
					this.WriteSymbolToResource(this.resourceWriter, item);
				this.CloseFile();
			}//if
			return 1;
		}

		void WriteSymbolToResource(ResXResourceWriter writer, Catheader symbol)
		{
			Hashtable HS = new Hashtable();
			string sID = new string(symbol.ID);
			string sDes = new string(symbol.Description);
			HS.Add("ID", sID);
			HS.Add("Version", symbol.Version);
			HS.Add("Description", sDes);
			HS.Add("Count", symbol.Count);
			writer.AddResource("CategoryHeader", HS);
		}

		void WriteSymbolToResource(ResXResourceWriter writer, CategorySymbol symbol)
		{
			Hashtable HS = new Hashtable();
			HS.Add("SymbolType", symbol.SymbolType);
			HS.Add("SymbolIndex", symbol.SymbolIndex);
			HS.Add("SymbolHandle", symbol.SymbolHandle);
			HS.Add("Description", symbol.Description);
			HS.Add("DataDescription", symbol.Data);
			HS.Add("DataSize", symbol.DataSize);
			HS.Add("ThumbData", symbol.ThumbData);
			HS.Add("ThumbSize", symbol.ThumbSize);
			string key = string.Format("Symbol-{0:00000}", symbol.SymbolIndex);
			writer.AddResource(key, HS);
		}

		Catheader ReadHeaderFromTable(Hashtable myValue)
		{
			Catheader catHeader = new Catheader();
			if(myValue == null) return catHeader;
			if(myValue.ContainsKey("ID"))
			{
				string sID = myValue["ID"] as string;
				catHeader.ID = sID.ToCharArray();
			}
			if(myValue.ContainsKey("Version"))
				catHeader.Version = (byte) myValue["Version"];
			if(myValue.ContainsKey("Count"))
				catHeader.Count = (Int16) myValue["Count"];
			if(myValue.ContainsKey("Description"))
			{
				string sDes = myValue["Description"] as string;
				catHeader.Description = sDes.ToCharArray();
			}
			return catHeader;
		}

		CategorySymbol ReadSymbolFromTable(Hashtable myValue)
		{
			CategorySymbol catSym = new CategorySymbol();
			if(myValue == null) return catSym;
			if(myValue.ContainsKey("SymbolType"))
				catSym.SymbolType = (byte) myValue["SymbolType"];
			if(myValue.ContainsKey("SymbolIndex"))
				catSym.SymbolIndex = (int) myValue["SymbolIndex"];
			if(myValue.ContainsKey("SymbolHandle"))
				catSym.SymbolHandle = (long) myValue["SymbolHandle"];
			if(myValue.ContainsKey("Description"))
				catSym.Description = myValue["Description"] as string;
			if(myValue.ContainsKey("DataDescription"))
				catSym.Data = myValue["DataDescription"] as string;
			if(myValue.ContainsKey("DataSize"))
				catSym.DataSize = (int) myValue["DataSize"];
			if(myValue.ContainsKey("ThumbData"))
				catSym.ThumbData = myValue["ThumbData"] as string;
			if(myValue.ContainsKey("ThumbSize"))
				catSym.ThumbSize = (int) myValue["ThumbSize"];
			return catSym;
		}

		#region IDisposable Members

		/// <summary>
		/// Dispose object, because we are required to implement this interface
		/// fully, warning: we cannot Dispose of Garbage Collected objects like
		/// Streams or Static objects valid for the whole program, do not spend
		/// your time cleaning them, even you would like to, just let .NET take
		/// care of them. We can clean unmanaged resources
		/// but only if safe, and use this to release our critical resources like
		/// all files.
		/// </summary>
		public void Dispose()
		{
			CloseFile();
		}

		#endregion

		#region IComparable Members

		/// <summary>
		/// Compare current instance (this) with obj by description and decide
		/// which one should be greater or less than. Used to sort categories.
		/// <remarks>
		/// this == &gt; obj ( this is greater than obj) return &gt; 0
		/// this == &lt; obj ( this is less than obj ) return &lt; 0
		/// this == obj  ( this is equal than obj ) return == 0
		/// </remarks>
		/// </summary>
		/// <param name="obj">The object to compare against this.</param>
		/// <returns>The result of comparing obj against this.</returns>
		public int CompareTo(object obj)
		{
			//check for nulls
			Category c = obj as Category;
			if(c != null)
				return this.Description.CompareTo(c.Description);
			else
				throw(new ArgumentException("Parameter not valid"));
		}

		#endregion
	}
}
