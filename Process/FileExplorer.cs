using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Process
{
	  /// <summary>
	  /// This class populates the treeview and the list view with files and test contents of the file.
	  /// </summary>
	  public class FileExplorer : System.Windows.Forms.Form
	  {
	      private System.Windows.Forms.ListView lvFiles;
	      private System.Windows.Forms.MenuItem menuItem3;
	      private System.Windows.Forms.MenuItem menuItem4;
	      private System.Windows.Forms.MenuItem menuItem2;
	      private System.Windows.Forms.MenuItem menuItem1;
	      private System.Windows.Forms.Splitter splitter1;
	      private System.Windows.Forms.TreeView tvFolders;

	      /// <summary>
	      /// Required designer variable.
	      /// </summary>
	      private System.ComponentModel.IContainer components = null;
	      private System.Windows.Forms.TreeNode newSelected;

		  
	      public FileExplorer()
	      {
                  //
                  // Required for Windows Form Designer support
                  //
                  InitializeComponent();

                  // Must run after InitializeComponent, because it fills tvFolders and lvFiles,
                  // which are created there.
                  PopulateDriveList();
	      }

	      /// <summary>
	      /// Clean up any resources being used.
	      /// </summary>
	      protected override void Dispose( bool disposing )
	      {
		    if( disposing )
		    {
			    if (components != null) 
			    {
				    components.Dispose();
			    }
		    }
		    base.Dispose( disposing );
	      }

    #region Windows Form Designer generated code
	      /// <summary>
	      /// Required method for Designer support - do not modify
	      /// the contents of this method with the code editor.
	      /// </summary>
	      private void InitializeComponent()
	      {
		    this.lvFiles = new System.Windows.Forms.ListView();
		    this.menuItem3 = new System.Windows.Forms.MenuItem();
		    this.menuItem4 = new System.Windows.Forms.MenuItem();
		    this.menuItem2 = new System.Windows.Forms.MenuItem();
		    this.menuItem1 = new System.Windows.Forms.MenuItem();
		    this.splitter1 = new System.Windows.Forms.Splitter();
		    this.tvFolders = new System.Windows.Forms.TreeView();
		    this.SuspendLayout();
		    // 
		    // lvFiles
		    // 
		    this.lvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.lvFiles.Location = new System.Drawing.Point(205, 0);
		    this.lvFiles.Name = "lvFiles";
		    this.lvFiles.Size = new System.Drawing.Size(433, 455);
		    this.lvFiles.TabIndex = 7;
		    this.lvFiles.View = System.Windows.Forms.View.Details;
		    this.lvFiles.ItemActivate += new System.EventHandler(this.lvFiles_ItemActivate);
		    // 
		    // menuItem3
		    // 
		    this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			      this.menuItem4});
		    this.menuItem3.Text = "&Help";
		    // 
		    // menuItem4
		    // 
		    this.menuItem4.Text = "&About";
		    // 
		    // menuItem2
		    // 
		    this.menuItem2.Text = "&Close";
		    this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
		    // 
		    // menuItem1
		    // 
		    this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			      this.menuItem2});
		    this.menuItem1.Text = "&File";
		    // 
		    // splitter1
		    // 
		    this.splitter1.Location = new System.Drawing.Point(202, 0);
		    this.splitter1.Name = "splitter1";
		    this.splitter1.Size = new System.Drawing.Size(3, 455);
		    // 
		    // tvFolders
		    // 
		    this.tvFolders.Dock = System.Windows.Forms.DockStyle.Left;
		    this.tvFolders.Location = new System.Drawing.Point(0, 0);
		    this.tvFolders.Name = "tvFolders";
		    this.tvFolders.PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
		    this.tvFolders.Size = new System.Drawing.Size(202, 455);
		    this.tvFolders.TabIndex = 6;
		    this.tvFolders.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvFolders_AfterExpand);
		    this.tvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFolders_AfterSelect);
		    // 
		    // FileExplorer
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		    this.AutoScroll = true;
		    this.ClientSize = new System.Drawing.Size(638, 455);
		    this.Controls.Add(this.lvFiles);
		    this.Controls.Add(this.splitter1);
		    this.Controls.Add(this.tvFolders);
		    this.Menu = new System.Windows.Forms.MainMenu(new System.Windows.Forms.MenuItem[] { this.menuItem1, this.menuItem3 });
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "FileExplorer";
		    this.Text = "File Explorer";
		    this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		    this.Load += new System.EventHandler(this.FileExplorer_Load);
		    this.ResumeLayout(false);

	      }
	  #endregion

      /// <summary>
      /// Starts true so ClosemyProcess does nothing until a started process has been marked as
      /// running; runFile_Exited sets it back to true.
      /// </summary>
      private bool myProcessExited = true;
      /// <summary>
      /// Static, so one external process is tracked for all FileExplorer windows.
      /// </summary>
      private static System.Diagnostics.Process myProcess = null;

	  /// <summary>
	  /// This function processes the direcoties and inserts them in the treeview.
	  /// </summary>
	      private void GetDirectories(System.IO.DirectoryInfo[] subDirs, TreeNode nodeToAddTo)
	      {
		    System.Windows.Forms.TreeNode aNode;
		    System.IO.DirectoryInfo[] subSubDirs;
		    System.Windows.Forms.TreeNode subSubDirNode;

		    // Each folder node also gets its own subfolders one level down, so the tree shows an
		    // expand glyph before the user opens it.
		    foreach (System.IO.DirectoryInfo subDir in subDirs)
		    {
			    aNode = new TreeNode(subDir.Name);
			    aNode.Tag = subDir;
			    try 
			    {
				    // A folder whose subfolders cannot be read is left out of the tree entirely,
				    // not added as an empty node.
				    subSubDirs = subDir.GetDirectories();
			    }
			    catch (Exception e)
			    {
				    // this is the case found for Recycle Bin.
				    continue;
			    }
			    if (subSubDirs.Length != 0)
			    {
				    foreach (System.IO.DirectoryInfo subSubDir in subSubDirs)
				    {
					    subSubDirNode = new TreeNode(subSubDir.Name);
					    subSubDirNode.Tag = subSubDir;
					    aNode.Nodes.Add(subSubDirNode);
				    }
			    }
			    nodeToAddTo.Nodes.Add(aNode);
		    }
	      }

	  /// <summary>
	  /// This routine populates the drives and calls the routine to set up the listview.
	  /// </summary>
	      private void PopulateDriveList()
	      {
		    tvFolders.Nodes.Clear();
		    System.Windows.Forms.TreeNode aNode;
		    string strRoot;
		    if (Environment.OSVersion.Platform == System.PlatformID.WinCE) 
		    {
				strRoot = "\\";
		    }
		    else 
		    {
				// The tree is rooted at the drive of the process's current working directory, e.g.
				// "C:\" for "C:\Work\App".
				strRoot = System.IO.Directory.GetDirectoryRoot(System.IO.Directory.GetCurrentDirectory());
		    }
		    System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(strRoot);
		    // If the root is missing, the tree stays empty but the list columns are still set up.
		    if (dir.Exists)
		    {
			    aNode = new TreeNode(dir.Name);
			    aNode.Tag = dir;
			    GetDirectories(dir.GetDirectories(), aNode);
			    tvFolders.Nodes.Add(aNode);
		    }
		    InitListView();

	      }

	  /// <summary>
	  /// This function sets up the initial columns for the ListView.
	  /// </summary>
	      private void InitListView()
	      {
		    // Clear removes columns as well as items, so the columns are added again on every
		    // call. Their order must match the indices 0 to 3 of strFileDetails.
		    lvFiles.Clear();
		    lvFiles.Columns.Add("Name",150, HorizontalAlignment.Left);
		    lvFiles.Columns.Add("Size",75, HorizontalAlignment.Right);
		    lvFiles.Columns.Add("Created",140, HorizontalAlignment.Left);
		    lvFiles.Columns.Add("Modified",140, HorizontalAlignment.Left);
	      }
	      
	  /// <summary>
	  /// This methods splits the path name and returns only the
	  /// name of the file/folder without path information.
	  /// </summary>
	      protected string GetPathName(string stringPath)
	      {
		    string strPath = stringPath;
		    string[] strArrPath;
		    int intLength;

		    strArrPath = strPath.Split(new Char[] {System.IO.Path.DirectorySeparatorChar});
		    intLength = strArrPath.Length;
		    // Split always returns at least one element, so this never indexes below 0.
		    // "C:\a\b.txt" gives "b.txt"; a path ending in "\" gives "".
		    return strArrPath[intLength-1];
	      }

	  /// <summary>
	  /// This method sets all needed information to fill ListView with
	  /// directories and files.
	  /// </summary>
	      protected void PopulateFiles(TreeNode nodeCurrent)
	      {
		    string[] strFileDetails = new string[4];

		    //Initialize the columns of the listview to all columns with
		    //different width and alignment
		    InitListView();

		    //If a CD drive is selected and it has no CD the program
		    //will crash
		    if (nodeCurrent.SelectedImageIndex != 0)
		    {
				// Files are listed only when the node's SelectedImageIndex is not 0.
				if (System.IO.Directory.Exists(this.getFullPath(nodeCurrent.FullPath)) == false) 
				{
					System.Windows.Forms.MessageBox.Show("Directory or path " + nodeCurrent.FullPath + " does not exist.");
					return;
				}

				try
				{
					// Only files are listed here; subfolders appear only in the tree.
					string[] strFilesOrFolders = System.IO.Directory.GetFiles(getFullPath(nodeCurrent.FullPath));
					string strCurrent = "";
					System.DateTime dtCreationTime;
					System.DateTime dtLastWriteTime;
					long lSize = 0;
					System.IO.FileInfo fiCurrent;
					foreach (string strFileOrFolder in strFilesOrFolders) 
					{
						strCurrent = strFileOrFolder;
						fiCurrent = new System.IO.FileInfo(strCurrent);
						lSize = fiCurrent.Length;
						dtCreationTime = fiCurrent.CreationTime;
						dtLastWriteTime = fiCurrent.LastWriteTime;
						strFileDetails[0] = this.GetPathName(strCurrent);
						strFileDetails[1] = formatSize(lSize);
						strFileDetails[2] = formatDate(dtCreationTime);
						strFileDetails[3] = formatDate(dtLastWriteTime);

						System.Windows.Forms.ListViewItem lviFileOrFolder = new System.Windows.Forms.ListViewItem(strFileDetails);
						lvFiles.Items.Add(lviFileOrFolder);
					}
				}
				catch (System.IO.IOException ioe)
				{
					System.Windows.Forms.MessageBox.Show("Error: Drive not ready or directory does not exist.");
				}
				catch (System.UnauthorizedAccessException uae)
				{
					System.Windows.Forms.MessageBox.Show("Error: Drive or directory access denided.");
				}
				catch (Exception e)
				{
					System.Windows.Forms.MessageBox.Show("Error: " + e);
				}
		    }
	      }

	  /// <summary>
	  /// This method gets rid of the My Computer node portion of the path.
	  /// </summary>
	      protected string getFullPath(string stringPath)
	      {
		    string strPath = "";
		    // The root node's name already ends in "\", and the tree adds its own separator. So
		    // FullPath "C:\\Windows" becomes "C:\Windows".
		    strPath = stringPath.Replace("My Computer\\","");
		    strPath = strPath.Replace("\\\\","\\");
		    return strPath;
	      }

	  /// <summary>
	  /// This formats the date to a good looking format.
	  /// </summary>
	      protected string formatDate(System.DateTime dtDate)
	      {
		    string strDate = "";
		    strDate = dtDate.ToShortDateString().ToString() + " " + dtDate.ToShortTimeString().ToString();
		    return strDate;
	      }

	  /// <summary>
	  /// This method formats file sizes so they look better.
	  /// No file size is usually listed as an empty character but it looks better as 0.
	  /// Anything below 1 KB is listed as 1 KB. Also since this app is intended
	  /// to list floopies I divided by 1024 to get the size in Kb.
	  /// </summary>
	      protected string formatSize(long lSize)
	      {
		    string strSize = "";
		    // A new NumberFormatInfo is culture-invariant, so "n" always yields "." decimals and
		    // "," grouping, and the ".00" below is always found.
		    System.Globalization.NumberFormatInfo nfiKb = new System.Globalization.NumberFormatInfo();
		    long lKb = 0;

		    if (lSize < 1024)
		    {
				if (lSize == 0)
				{
					strSize = "0";
				} 
				else 
				{
					strSize = "1";
				}

		    }
		    else 
		    {
				// Integer division truncates. 1536 bytes gives "1 KB", and 2,097,152 bytes gives
				// "2,048.00", shown as "2,048 KB".
				lKb = lSize / 1024;
				strSize = lKb.ToString("n", nfiKb);
				// formatting number - remove decimal and zeros
				strSize = strSize.Replace(".00", ""); 
		    }
		    return strSize + " KB";
	      }
	
    	
    #region Event Handler implementation

      private void menuItem2_Click(object sender, System.EventArgs e)
      {
            this.Close();
      }


	  /// <summary>
	  /// This method is for the treeview after a node has expanded the node will verify
	  /// if the folder has any subfolders.
	  /// </summary>
      private void tvFolders_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
      {
            TreeNode newSelected = e.Node;
            newSelected.Nodes.Clear();
            // Every node is built with a DirectoryInfo Tag, so this cast holds. Children are
            // rebuilt on each expand so they reflect the disk at that moment.
            System.IO.DirectoryInfo dir = (System.IO.DirectoryInfo) (newSelected.Tag);
            System.IO.DirectoryInfo[] subSubDir = dir.GetDirectories();
            GetDirectories(dir.GetDirectories(), newSelected);

      }

      private void tvFolders_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
      {
            newSelected = e.Node;
            PopulateFiles(e.Node);
      }

      #endregion



      private void lvFiles_ItemActivate(object sender, System.EventArgs e)
      {
            // Null until a node has been selected, since there is no folder to join
            // the file name to.
            if (newSelected == null)
            {
                  return;
	      }

            System.Windows.Forms.ListViewItem SelectedEntry = lvFiles.FocusedItem;
            String strCurrFile = this.getFullPath(newSelected.FullPath);
            strCurrFile = System.IO.Path.Combine(strCurrFile, SelectedEntry.Text);
            try
            {
                  // Opens the file with its associated program. Any failure is reported as a
                  // missing association.
                  myProcess = System.Diagnostics.Process.Start(strCurrFile, "");
                  if (myProcess != null)
                  {
                        myProcessExited = false;
                        myProcess.Exited += new EventHandler(runFile_Exited);
                        myProcess.EnableRaisingEvents = true;
                  }
            }
            catch (Exception ee)
            {
                  myProcess = null;
                  System.Windows.Forms.MessageBox.Show("Can not find the associated program.");
            }
      }

      private void  runFile_Exited(object sender, System.EventArgs e)
      {
	      myProcessExited = true;
      }


	  /// <summary>
	  /// This menthod closes the external process if open, Kills the
	  /// process if process term fails.
	  /// </summary>
	  /// <returns>
	  /// A value indicating whether the process was closed.
	  /// </returns>
	      public Boolean ClosemyProcess()
	      {
		    Boolean boolSuccess = true;
		    // Returns true when nothing is tracked or the process has already exited.
		    if (myProcess != null)
		    {
			    if (myProcessExited == false)
			    {
				    // CloseMainWindow is tried first; Kill is used if it fails or the process is
				    // still running after 3 seconds.
				    boolSuccess = myProcess.CloseMainWindow();
				    if (boolSuccess == false)
				    {
					    // Process was not closed nicely must kill it
					    myProcess.Kill();
				    }
				    else 
				    {
					    if (myProcess.WaitForExit(3000) == false)
					    {
						    // Process did not terminate in alotted time must kill it
						    myProcess.Kill();
					    }
				    }
				    // The reference is cleared only once exit is confirmed, so a later call can
				    // try again.
				    if (myProcess.WaitForExit(3000) == false)
				    {
						    boolSuccess = false;
				    }
				    else 
				    {
					    boolSuccess = true;
					    myProcess = null;
				    }
			    }
		    }
		    return boolSuccess;

	      }

	      private void FileExplorer_Load(object sender, EventArgs e)
	      {
              // Owning the host's active window keeps this form above it. The popup's Parent must
              // be a Form, or this cast throws.
              if (ControlsLib.GlobalFunctions.ActivePopup != null)
                  this.Owner = (Form)ControlsLib.GlobalFunctions.ActivePopup.Parent;
              else
                  this.Owner = ControlsLib.GlobalFunctions.m_MainForm;
	      }
      }
}
