/*
 * Uploads the folders of Outlook archives into an Exchange mailbox through EWS from a WinForms
 * dialog. Each archive arrives already unpacked as a sourceFileList, carrying its folder list,
 * file list and SevenZipExtractor. On load, an archive without a mailbox is matched to a
 * MailBoxList entry by the user part before '@'. The folder tree is then built and an
 * OlmToPstConverter is set up. The import button starts a BackgroundWorker that, for each archive
 * and each checked folder, finds or creates the target EWS folder, reads entries through the
 * converter and saves them with the Save* helpers, passing UI updates through Invoke when
 * InvokeRequired. Clicking a list row or pressing Enter opens a Mapping dialog whose result
 * rewrites that archive's mailbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Exchange.WebServices.Data;

using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using SevenZip;
using MRG.Controls.UI;
using BrightIdeasSoftware;

namespace TortaVel
{
	public class Office365 : Form
	{
		/// <summary>
		/// EWS folder that ImportMessage and ImportContact save into. The worker replaces it for
		/// each imported folder through GetTargetFolder, and both import methods do nothing while
		/// it is null.
		/// </summary>
		private Microsoft.Exchange.WebServices.Data.Folder targetFolder;

		/// <summary>
		/// Rebound by each FindOrCreateFolder call to the well-known Contacts folder, either of
		/// targetMailbox or of the service's own mailbox.
		/// </summary>
		private Microsoft.Exchange.WebServices.Data.Folder contactsFolder;

		/// <summary>
		/// Rebound by each FindOrCreateFolder call to the well-known Calendar folder of the mailbox
		/// being addressed.
		/// </summary>
		private Microsoft.Exchange.WebServices.Data.Folder calendarFolder;

		/// <summary>
		/// Rebound by each FindOrCreateFolder call to the well-known Tasks folder of the mailbox
		/// being addressed.
		/// </summary>
		private Microsoft.Exchange.WebServices.Data.Folder tasksFolder;

		private Microsoft.Exchange.WebServices.Data.Folder outputFolder;

		/// <summary>
		/// The open Mapping dialog, or null. ColumnMapping opens a dialog only while this is null
		/// and the dialog's FormClosed handler clears it, so at most one mapping dialog is open at
		/// a time.
		/// </summary>
		private Mapping mappingForm;

		private TreeView treeViewValue;

		/// <summary>
		/// Compared in lowercase against the HkUgpETMHX(4414) string in the worker. Any other value
		/// caps the items imported per folder at 30.
		/// </summary>
		private string softwareAs;

		/// <summary>
		/// Set to each archive's FileName by the worker and used as the first segment of every
		/// destination folder path built for that archive.
		/// </summary>
		private string destinationStoreName;

		private string sourceOLMPath;

		/// <summary>
		/// Reassigned to the current archive's folder list by LoadFolderTree and by the worker, so
		/// it reflects only the archive handled last.
		/// </summary>
		private List<clsFolderList> folderList;

		/// <summary>
		/// Folder catalogue of the archive being processed. The worker swaps it in for each archive
		/// and walks it to find folders to import.
		/// </summary>
		private List<OLMFolderInfo> olmFolderInfoList;

		/// <summary>
		/// File catalogue of the archive being processed. GetMessageEntries searches it by folder
		/// path.
		/// </summary>
		private List<OLMFileInfo> olmFileInfoList;

		/// <summary>
		/// Extractor handed to the converter through SetExtractFile, swapped for each archive by
		/// the worker.
		/// </summary>
		private SevenZipExtractor zipFileValue;

		/// <summary>
		/// One entry per archive. It supplies the list-view rows, the tree roots and the worker's
		/// outer loop, so it must be set before the form loads.
		/// </summary>
		private List<sourceFileList> sourceFiles;

		/// <summary>
		/// Supplies pd_title for the caption of the message box shown at the end of an import.
		/// </summary>
		private Product product;

		private string plan;

		/// <summary>
		/// Tree nodes created by AddFolderPath, in creation order, and scanned linearly by
		/// IsFolderNodeChecked. Archive root nodes are added by LoadFolderTree and are not in this
		/// list.
		/// </summary>
		private List<TreeNode> folderNodes;

		/// <summary>
		/// Directory that SaveEmailMessage writes its temporary EML files into. The worker replaces
		/// it with each archive's own temp path.
		/// </summary>
		private string tempPathValue;

		/// <summary>
		/// Mailbox of the archive being imported. When it is empty, FindOrCreateFolder binds
		/// folders of the mailbox the service is signed in to; otherwise it addresses this mailbox
		/// explicitly in every FolderId.
		/// </summary>
		private string targetMailbox;

		/// <summary>
		/// Holds the HkUgpETMHX(6738) string, the same one InitializeComponent gives the form as
		/// its Name.
		/// </summary>
		private string formKey;

		private string reservedText1;

		/// <summary>
		/// Fallback mailbox for archives whose user part matches no MailBoxList entry on load.
		/// </summary>
		private string usernameValue;

		private string usertypeValue;

		/// <summary>
		/// Candidate mailboxes. The load matching loop and ColumnMapping read it, so it must be
		/// non-null before the form loads.
		/// </summary>
		private List<string> mailBoxList;

		private string reservedText2;

		private string reservedText3;

		private string reservedText4;

		/// <summary>
		/// Selects which of two status texts the load handler writes to lblStatus.
		/// </summary>
		private bool connectingThread;

		private PersonalStorage personalStorage;

		private Microsoft.Exchange.WebServices.Data.Folder parentFolder;

		/// <summary>
		/// Created on load and pointed again, for each archive, at that archive's temp path,
		/// catalogues and extractor before its entries are read.
		/// </summary>
		private OlmToPstConverter olmReader;

		/// <summary>
		/// OLM folder path of the folder being imported. GetMessageEntries matches file entries
		/// against it.
		/// </summary>
		private string currentFolderPath;

		/// <summary>
		/// Decides at the end of the worker between closing the form and showing the completion
		/// message box.
		/// </summary>
		private bool closeAfterImport;

		/// <summary>
		/// EWS connection used for every bind, find and save in this form. The import button does
		/// nothing while it is null.
		/// </summary>
		private ExchangeService exchangeService;

		/// <summary>
		/// Designer container. It owns imgList and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private GroupBox groupBox3;

		private Button btnImportData;

		private Label label18;

		private Label lblStatus;

		/// <summary>
		/// Checkbox tree whose node check states decide which folders the worker imports.
		/// </summary>
		private TreeView tvOlfxFolderInfo;

		private GroupBox groupBox5;

		private Label lblOutput;

		/// <summary>
		/// Maximum is set for each folder, or for each contact entry, and Value follows the running
		/// item count. The worker also uses this control to test InvokeRequired and to Invoke.
		/// </summary>
		private ProgressBar prBarOutput;

		/// <summary>
		/// Image list indexed 0 to 10. GetFolderImageIndex and LoadFolderTree return or use indexes
		/// into it.
		/// </summary>
		private ImageList imgList;

		/// <summary>
		/// Its Click is wired to lkCancel_Click, so it closes the form. EnableControls replaces its
		/// text after an import.
		/// </summary>
		private Button btnBrowseOutput;

		private PictureBox pictureBox2;

		private Panel panel;

		private LoadingCircle loadingCircle1;

		private Label label1;

		private Label label6;

		/// <summary>
		/// Virtual-mode list showing one row per sourceFileList. Columns bind by AspectName, and a
		/// click on a row or Enter opens the mapping dialog.
		/// </summary>
		private FastObjectListView olvFileInfo;

		private OLVColumn cmnOutlookFile;

		private OLVColumn cmnEmailAddress;

		private OLVColumn OLVFileCount;

		private Panel panel1;

		private Panel panel2;

		public TreeView treeView
		{
			get
			{
				return treeViewValue;
			}
			set
			{
				treeViewValue = value;
			}
		}

		public string SoftwareAs
		{
			get
			{
				return softwareAs;
			}
			set
			{
				softwareAs = value;
			}
		}

		public string DestinationStoreName
		{
			get
			{
				return destinationStoreName;
			}
			set
			{
				destinationStoreName = value;
			}
		}

		public string SourceOLMPath
		{
			get
			{
				return sourceOLMPath;
			}
			set
			{
				sourceOLMPath = value;
			}
		}

		public List<clsFolderList> FolderList
		{
			get
			{
				return folderList;
			}
			set
			{
				folderList = value;
			}
		}

		public List<OLMFolderInfo> olmfolderInfo
		{
			get
			{
				return olmFolderInfoList;
			}
			set
			{
				olmFolderInfoList = value;
			}
		}

		public List<OLMFileInfo> olmfileInfo
		{
			get
			{
				return olmFileInfoList;
			}
			set
			{
				olmFileInfoList = value;
			}
		}

		public SevenZipExtractor zipfile
		{
			get
			{
				return zipFileValue;
			}
			set
			{
				zipFileValue = value;
			}
		}

		public List<sourceFileList> sourceFileListData
		{
			get
			{
				return sourceFiles;
			}
			set
			{
				sourceFiles = value;
			}
		}

		public Product pd
		{
			get
			{
				return product;
			}
			set
			{
				product = value;
			}
		}

		public string Plan
		{
			get
			{
				return plan;
			}
			set
			{
				plan = value;
			}
		}

		public string tempPath
		{
			get
			{
				return tempPathValue;
			}
			set
			{
				tempPathValue = value;
			}
		}

		public string username
		{
			get
			{
				return usernameValue;
			}
			set
			{
				usernameValue = value;
			}
		}

		public string usertype
		{
			get
			{
				return usertypeValue;
			}
			set
			{
				usertypeValue = value;
			}
		}

		public List<string> MailBoxList
		{
			get
			{
				return mailBoxList;
			}
			set
			{
				mailBoxList = value;
			}
		}

		public bool connecting_thread
		{
			get
			{
				return connectingThread;
			}
			set
			{
				connectingThread = value;
			}
		}

		public ExchangeService exservices
		{
			get
			{
				return exchangeService;
			}
			set
			{
				exchangeService = value;
			}
		}

		/// <summary>
		/// Sets the string fields to empty and creates folderNodes before InitializeComponent
		/// builds the controls. The data properties are set by the caller after construction and
		/// are only read once Load fires.
		/// </summary>
		public Office365()
		{
			y4xouGGBGdlydF3wSo.UQcSuvq62ri2FoydDJ.HFL1uRSzgyTas();
			folderNodes = new List<TreeNode>();
			targetMailbox = "";
			formKey = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6738);
			reservedText1 = "";
			reservedText2 = "";
			reservedText3 = "";
			reservedText4 = "";
			currentFolderPath = "";
			InitializeComponent();
		}

		/// <summary>
		/// Runs when the form is first shown and needs sourceFileListData, MailBoxList and the
		/// converter inputs already set. It assigns a mailbox to each archive that lacks one,
		/// builds the folder tree, sets the status text, primes the converter with the form-level
		/// catalogues and fills the list view. Failures during mailbox matching are swallowed, so
		/// an archive whose matching throws keeps an empty mailbox.
		/// </summary>
		private void Office365_Load(object sender, EventArgs e)
		{
			try
			{
				foreach (sourceFileList sourceFileList in sourceFileListData)
				{
					// An archive that already has a mailbox, for example from an earlier mapping,
					// keeps it.
					if (string.IsNullOrEmpty(sourceFileList.Mailbox))
					{
						try
						{
							bool matched = false;
							string archiveUser = sourceFileList.FileName;
							string[] fileParts = archiveUser.Split(new char[]
							{
								'@'
							});
							if (fileParts.Length > 1)
							{
								archiveUser = fileParts[0];
							}
							foreach (string mailbox in MailBoxList)
							{
								try
								{
									// A mailbox without '@' leaves mailboxUser empty, so it can
									// only match an archive whose user part is also empty.
									string mailboxUser = "";
									string[] mailboxParts = mailbox.Split(new char[]
									{
										'@'
									});
									if (mailboxParts.Length > 1)
									{
										mailboxUser = mailboxParts[0];
									}
									// The comparison ignores case through ToLower, and the loop
									// breaks on the first match, so with duplicate user parts the
									// earlier MailBoxList entry wins.
									if (archiveUser.ToLower() == mailboxUser.ToLower())
									{
										matched = true;
										sourceFileList.Mailbox = mailbox;
										break;
									}
								}
								catch
								{
								}
							}
							// With no match, the signed-in user name is used, so an archive that
							// reaches this point always leaves with some mailbox.
							if (!matched)
							{
								sourceFileList.Mailbox = username;
							}
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
			// Builds the tree in the HkUgpETMHX(2234) mode, for which LoadFolderTree applies no
			// type filter, so every folder that has a FullPath is shown.
			LoadFolderTree(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2234));
			// Expands the tree and selects the first archive node only when at least one root
			// exists.
			if (tvOlfxFolderInfo.Nodes != null && tvOlfxFolderInfo.Nodes.Count > 0)
			{
				tvOlfxFolderInfo.ExpandAll();
				tvOlfxFolderInfo.SelectedNode = tvOlfxFolderInfo.Nodes[0];
			}
			if (connecting_thread)
			{
				lblStatus.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3236);
			}
			else
			{
				lblStatus.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3258);
			}
			// The converter gets the form-level catalogues here. The worker primes it again for
			// each archive before reading entries.
			olmReader = new OlmToPstConverter();
			olmReader.SetTempPath(tempPath);
			olmReader.SetFileInfo(olmfileInfo);
			olmReader.SetFolderInfo(olmfolderInfo);
			olmReader.SetExtractFile(zipfile);
			// The list holds the same sourceFileList objects, so later RefreshObject calls repaint
			// their changed Mailbox and Status.
			olvFileInfo.AddObjects(sourceFileListData);
		}

		private void btnBrowseOutput_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Maps a folder name, or failing that its type string, to an index into imgList. Branches
		/// are tried in order, so a name match higher up beats a type match lower down: a name
		/// equal to HkUgpETMHX(2244) gives 3 whatever the type. Type checks use Contains, so a type
		/// containing the HkUgpETMHX(2446) text gives 2. A name equal to ProductName gives 0, and
		/// anything unmatched gives 10, the index archive roots also use.
		/// </summary>
		private int GetFolderImageIndex(string folderName, string folderType)
		{
			int result = 0;
			if (folderName == ProductName)
			{
				result = 0;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2244) || folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2258))
			{
				result = 3;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2288) || folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2300))
			{
				result = 10;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2324))
			{
				result = 9;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2368))
			{
				result = 7;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2220))
			{
				result = 5;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2388))
			{
				result = 10;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2410))
			{
				result = 4;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2426) || folderType.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2446)) || folderType.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2472)))
			{
				result = 2;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2498) || folderType.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2518)) || folderType.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2552)))
			{
				result = 1;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2586) || folderType.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2600)) || folderType.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2632)))
			{
				result = 8;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2664) || folderType.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2682)) || folderType.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2708)))
			{
				result = 6;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2234))
			{
				result = 10;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2734) || folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2752) || folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2768) || folderType.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2780)) || folderType.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2800)))
			{
				result = 9;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2820))
			{
				result = 10;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2840))
			{
				result = 10;
			}
			else if (folderName == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2864))
			{
				result = 10;
			}
			else
			{
				result = 10;
			}
			return result;
		}

		/// <summary>
		/// Rebuilds the tree from scratch. It adds one root per archive, keyed and labelled with
		/// its FilePath, then one branch per folder whose FullPath is set and whose type passes the
		/// mode's filter. The mode is compared against a fixed set of strings, and an unknown mode
		/// skips every folder, leaving bare archive roots.
		/// </summary>
		private void LoadFolderTree(string mode)
		{
			char separator = '\\';
			tvOlfxFolderInfo.Nodes.Clear();
			foreach (sourceFileList sourceFileList in sourceFileListData)
			{
				int imageIndex = 10;
				FolderList = sourceFileList.FolderList;
				string filePath = sourceFileList.FilePath;
				TreeNode treeNode = tvOlfxFolderInfo.Nodes.Add(filePath, filePath, imageIndex, imageIndex);
				if (FolderList != null)
				{
					foreach (clsFolderList clsFolderList in FolderList)
					{
						// A null typeFilter lets every type through. Otherwise the folder's type,
						// lowercased, must contain the filter. For the 2904 and 2950 modes the
						// filter is a different string from the mode itself.
						string typeFilter;
						if (mode == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2234))
						{
							typeFilter = null;
						}
						else if (mode == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2886))
						{
							typeFilter = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2886);
						}
						else if (mode == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2904))
						{
							typeFilter = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2924);
						}
						else if (mode == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2950))
						{
							typeFilter = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2964);
						}
						else if (mode == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2988))
						{
							typeFilter = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2988);
						}
						else if (mode == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3000))
						{
							typeFilter = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3000);
						}
						else
						{
							// An unrecognised mode skips the folder rather than showing it
							// unfiltered.
							continue;
						}
						string fullPath = clsFolderList.FullPath;
						if (fullPath != null && (typeFilter == null || clsFolderList.type.ToLower().Contains(typeFilter)))
						{
							// Removes the archive path from the folder's full path so that the
							// rest becomes the relative path. Replace removes every occurrence of
							// the archive path, not only a leading one.
							AddFolderPath(treeNode, fullPath.Replace(filePath, ""), separator, clsFolderList);
						}
					}
				}
				// Checking the root raises AfterCheck, which checks every node added beneath it,
				// so all folders start out selected for import.
				treeNode.Checked = true;
			}
		}

		/// <summary>
		/// Walks the relative path one segment at a time, building a cumulative key such as
		/// "Inbox\Sub\". Nodes are therefore found by key anywhere under the archive root and
		/// reused when folders share a prefix. Empty segments from leading, trailing or doubled
		/// separators are skipped. Only newly created nodes are added to folderNodes and stored on
		/// folder.TreeNode, so a folder whose whole path already exists keeps its previous
		/// TreeNode.
		/// </summary>
		private void AddFolderPath(TreeNode rootNode, string relativePath, char separator, clsFolderList folder)
		{
			string key = "";
			TreeNode currentNode = null;
			foreach (string part in relativePath.Split(new char[]
			{
				separator
			}))
			{
				if (part != "")
				{
					key = key + part + separator.ToString();
					// The icon comes from the segment name together with the type of the folder
					// being added, so intermediate levels are judged by the leaf folder's type.
					int imageIndex = GetFolderImageIndex(part, folder.type);
					TreeNode[] found = rootNode.Nodes.Find(key, true);
					if (found.Length == 0)
					{
						// currentNode is null only until the first segment is resolved, so the
						// first newly created node goes directly under the archive root.
						if (currentNode == null)
						{
							currentNode = rootNode.Nodes.Add(key, part, imageIndex, imageIndex);
						}
						else
						{
							currentNode = currentNode.Nodes.Add(key, part, imageIndex, imageIndex);
						}
						folderNodes.Add(currentNode);
						folder.TreeNode = currentNode;
					}
					else
					{
						currentNode = found[0];
					}
					currentNode.Expand();
				}
			}
		}

		/// <summary>
		/// Starts the import on a BackgroundWorker so the dialog keeps responding. Without an EWS
		/// service the click does nothing. No completion handler is attached; the worker re-enables
		/// the controls and reports at its own end.
		/// </summary>
		private void btnImportData_Click(object sender, EventArgs e)
		{
			if (exservices != null)
			{
				try
				{
					BackgroundWorker backgroundWorker = new BackgroundWorker();
					backgroundWorker.DoWork += new DoWorkEventHandler(ImportWorker_DoWork);
					backgroundWorker.RunWorkerAsync();
				}
				catch (Exception)
				{
				}
			}
		}

		private void btnCancelOutput_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Returns the check state of the first recorded node whose FullPath equals the given path.
		/// A path with no matching node returns false, so that folder is not imported. FullPath
		/// starts with the root text, which is the archive's FilePath, and joins node texts with
		/// the tree's PathSeparator.
		/// </summary>
		private bool IsFolderNodeChecked(string fullPath)
		{
			bool result = false;
			foreach (TreeNode treeNode in folderNodes)
			{
				if (treeNode.FullPath == fullPath)
				{
					if (treeNode.Checked)
					{
						result = true;
						break;
					}
					result = false;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Sets isChecked on every node below node, depth first. The recursive result is false in
		/// every case, so the loop visits every descendant. Each assignment also raises AfterCheck,
		/// which walks that child's subtree again with the same value, so the end state does not
		/// change.
		/// </summary>
		private bool CheckChildNodes(TreeNode node, bool isChecked)
		{
			if (node.Nodes.Count == 0)
			{
				return false;
			}
			foreach (TreeNode treeNode in node.Nodes)
			{
				treeNode.Checked = isChecked;
				if (CheckChildNodes(treeNode, isChecked))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Passes a MapiMessage through a temporary EML file. Aspose writes the file under
		/// tempPath, its bytes become the MIME content of a new EWS EmailMessage, two extended
		/// properties are added, and the item is saved into the given folder. The file is deleted
		/// only after a successful save, and every exception is swallowed.
		/// </summary>
		private void SaveEmailMessage(FolderId folderId, MapiMessage message)
		{
			try
			{
				// The random part from GetTempFileNumber keeps file names distinct between
				// messages written to the same temp directory.
				string emlPath = tempPath + Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3922) + GetTempFileNumber() + Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3936);
				message.Save(emlPath, Aspose.Email.SaveOptions.DefaultEml);
				EmailMessage emailMessage = new EmailMessage(exservices);
				ExtendedPropertyDefinition extendedPropertyDefinition;
				using (FileStream fileStream = new FileStream(emlPath, FileMode.Open, FileAccess.Read))
				{
					// Reads in a loop because FileStream.Read may return fewer bytes than asked
					// for. A zero read ends the loop early and leaves the rest of the buffer
					// zeroed.
					byte[] content = new byte[fileStream.Length];
					int remaining = (int)fileStream.Length;
					int offset = 0;
					while (remaining > 0)
					{
						int read = fileStream.Read(content, offset, remaining);
						if (read == 0)
						{
							break;
						}
						offset += read;
						remaining -= read;
					}
					emailMessage.MimeContent = new MimeContent(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18834), content);
					fileStream.Close();
				}
				// Property 3590 is set as a SystemTime from the source's DeliveryTime, and
				// property 3591 as the integer 1. Both are set before Save so they are stored with
				// the new item.
				extendedPropertyDefinition = new ExtendedPropertyDefinition(3591, Microsoft.Exchange.WebServices.Data.MapiPropertyType.Integer);
				emailMessage.SetExtendedProperty(new ExtendedPropertyDefinition(3590, Microsoft.Exchange.WebServices.Data.MapiPropertyType.SystemTime), message.DeliveryTime);
				emailMessage.SetExtendedProperty(extendedPropertyDefinition, 1);
				try
				{
					emailMessage.Save(folderId);
					System.IO.File.Delete(emlPath);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// XORs the four 32-bit words of a new GUID into one uint and formats it with the
		/// HkUgpETMHX(3948) format string. For example, words 1, 2, 4 and 8 fold to 15.
		/// </summary>
		public string GetTempFileNumber()
		{
			byte[] byteArray = Guid.NewGuid().ToByteArray();
			uint num = BitConverter.ToUInt32(byteArray, 0) ^ BitConverter.ToUInt32(byteArray, 4) ^ BitConverter.ToUInt32(byteArray, 8) ^ BitConverter.ToUInt32(byteArray, 12);
			return num.ToString(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3948));
		}

		/// <summary>
		/// Routes a converted message by its MessageClass. Two pairs of strings pick appointment or
		/// task saving, a third pair picks note saving, the first pair and every other class go to
		/// the email path. The appointment, task and note strings are the same ones
		/// GetFolderImageIndex looks for in folder types. Nothing is saved while targetFolder is
		/// null, which happens when FindOrCreateFolder returned null.
		/// </summary>
		private void ImportMessage(string messageClass, MapiMessage message)
		{
			try
			{
				if (targetFolder != null)
				{
					try
					{
						if (messageClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3882) || messageClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3902))
						{
							SaveEmailMessage(targetFolder.Id, message);
						}
						else if (messageClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2518) || messageClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2552))
						{
							SaveAppointment(targetFolder.Id, message);
						}
						else if (messageClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2780) || messageClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2800))
						{
							SaveTask(targetFolder.Id, message);
						}
						else if (messageClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2600) || messageClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2632))
						{
							SaveNote(targetFolder.Id, message);
						}
						else
						{
							SaveEmailMessage(targetFolder.Id, message);
						}
					}
					catch (Exception)
					{
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies a MapiContact into a new EWS Contact field by field and saves it. Fields are
		/// grouped into separate try blocks (names; work details and addresses; email entries;
		/// phones, initials, nickname and body), so a failure in one group keeps what the other
		/// groups set. Empty source strings leave the EWS property unset.
		/// </summary>
		private void SaveContact(FolderId folderId, MapiContact sourceContact)
		{
			try
			{
				Contact contact = new Contact(exservices);
				MapiContact mainCont = new MapiContact();
				PhysicalAddressEntry physicalAddressEntry = new PhysicalAddressEntry();
				PhysicalAddressEntry physicalAddressEntry2 = new PhysicalAddressEntry();
				PhysicalAddressEntry physicalAddressEntry3 = new PhysicalAddressEntry();
				EmailAddress emailAddress = new EmailAddress();
				EmailAddress emailAddress2 = new EmailAddress();
				EmailAddress emailAddress3 = new EmailAddress();
				// The reads below all go to sourceContact, which replaces the MapiContact created
				// above.
				mainCont = sourceContact;
				string displayName = mainCont.NameInfo.DisplayName;
				if (!string.IsNullOrEmpty(displayName))
				{
					try
					{
						contact.DisplayName = displayName;
					}
					catch
					{
					}
				}
				try
				{
					contact.GivenName = mainCont.NameInfo.GivenName;
					contact.MiddleName = mainCont.NameInfo.MiddleName;
					contact.Surname = mainCont.NameInfo.Surname;
					// File-as is fixed to surname, comma, given name, whatever the source holds.
					contact.FileAsMapping = FileAsMapping.SurnameCommaGivenName;
				}
				catch
				{
				}
				try
				{
					string companyName = mainCont.ProfessionalInfo.CompanyName;
					if (!string.IsNullOrEmpty(companyName))
					{
						contact.CompanyName = companyName;
					}
					string departmentName = mainCont.ProfessionalInfo.DepartmentName;
					if (!string.IsNullOrEmpty(departmentName))
					{
						contact.Department = departmentName;
					}
					string managerName = mainCont.ProfessionalInfo.ManagerName;
					if (!string.IsNullOrEmpty(managerName))
					{
						contact.Manager = managerName;
					}
					string officeLocation = mainCont.ProfessionalInfo.OfficeLocation;
					if (!string.IsNullOrEmpty(officeLocation))
					{
						contact.OfficeLocation = officeLocation;
					}
					string profession = mainCont.ProfessionalInfo.Profession;
					if (!string.IsNullOrEmpty(profession))
					{
						contact.Profession = profession;
					}
					string title = mainCont.ProfessionalInfo.Title;
					if (!string.IsNullOrEmpty(title))
					{
						contact.JobTitle = title;
					}
					string assistant = mainCont.ProfessionalInfo.Assistant;
					if (!string.IsNullOrEmpty(assistant))
					{
						contact.AssistantName = assistant;
					}
					string businessHomePage = mainCont.PersonalInfo.BusinessHomePage;
					if (!string.IsNullOrEmpty(businessHomePage))
					{
						contact.BusinessHomePage = businessHomePage;
					}
					string spouseName = mainCont.PersonalInfo.SpouseName;
					if (!string.IsNullOrEmpty(spouseName))
					{
						contact.SpouseName = spouseName;
					}
					// Address is read before Street and both write the same Street property, so
					// when both are non-empty Street wins. The work and other address blocks
					// follow the same order.
					string address = mainCont.PhysicalAddresses.HomeAddress.Address;
					if (!string.IsNullOrEmpty(address))
					{
						physicalAddressEntry2.Street = address;
					}
					string city = mainCont.PhysicalAddresses.HomeAddress.City;
					if (!string.IsNullOrEmpty(city))
					{
						physicalAddressEntry2.City = city;
					}
					string country = mainCont.PhysicalAddresses.HomeAddress.Country;
					if (!string.IsNullOrEmpty(country))
					{
						physicalAddressEntry2.CountryOrRegion = country;
					}
					string postalCode = mainCont.PhysicalAddresses.HomeAddress.PostalCode;
					if (!string.IsNullOrEmpty(postalCode))
					{
						physicalAddressEntry2.PostalCode = postalCode;
					}
					string stateOrProvince = mainCont.PhysicalAddresses.HomeAddress.StateOrProvince;
					if (!string.IsNullOrEmpty(stateOrProvince))
					{
						physicalAddressEntry2.State = stateOrProvince;
					}
					string street = mainCont.PhysicalAddresses.HomeAddress.Street;
					if (!string.IsNullOrEmpty(street))
					{
						physicalAddressEntry2.Street = street;
					}
					string address2 = mainCont.PhysicalAddresses.WorkAddress.Address;
					if (!string.IsNullOrEmpty(address2))
					{
						physicalAddressEntry.Street = address2;
					}
					string city2 = mainCont.PhysicalAddresses.WorkAddress.City;
					if (!string.IsNullOrEmpty(city2))
					{
						physicalAddressEntry.City = city2;
					}
					string country2 = mainCont.PhysicalAddresses.WorkAddress.Country;
					if (!string.IsNullOrEmpty(country2))
					{
						physicalAddressEntry.CountryOrRegion = country2;
					}
					string postalCode2 = mainCont.PhysicalAddresses.WorkAddress.PostalCode;
					if (!string.IsNullOrEmpty(postalCode2))
					{
						physicalAddressEntry.PostalCode = postalCode2;
					}
					string stateOrProvince2 = mainCont.PhysicalAddresses.WorkAddress.StateOrProvince;
					if (!string.IsNullOrEmpty(stateOrProvince2))
					{
						physicalAddressEntry.State = stateOrProvince2;
					}
					string street2 = mainCont.PhysicalAddresses.WorkAddress.Street;
					if (!string.IsNullOrEmpty(street2))
					{
						physicalAddressEntry.Street = street2;
					}
					string address3 = mainCont.PhysicalAddresses.OtherAddress.Address;
					if (!string.IsNullOrEmpty(address3))
					{
						physicalAddressEntry3.Street = address3;
					}
					string city3 = mainCont.PhysicalAddresses.OtherAddress.City;
					if (!string.IsNullOrEmpty(city3))
					{
						physicalAddressEntry3.City = city3;
					}
					string country3 = mainCont.PhysicalAddresses.OtherAddress.Country;
					if (!string.IsNullOrEmpty(country3))
					{
						physicalAddressEntry3.CountryOrRegion = country3;
					}
					string postalCode3 = mainCont.PhysicalAddresses.OtherAddress.PostalCode;
					if (!string.IsNullOrEmpty(postalCode3))
					{
						physicalAddressEntry3.PostalCode = postalCode3;
					}
					string stateOrProvince3 = mainCont.PhysicalAddresses.OtherAddress.StateOrProvince;
					if (!string.IsNullOrEmpty(stateOrProvince3))
					{
						physicalAddressEntry3.State = stateOrProvince3;
					}
					string street3 = mainCont.PhysicalAddresses.OtherAddress.Street;
					if (!string.IsNullOrEmpty(street3))
					{
						physicalAddressEntry3.Street = street3;
					}
					// All three address entries are assigned even when none of their fields were
					// filled.
					contact.PhysicalAddresses[PhysicalAddressKey.Home] = physicalAddressEntry2;
					contact.PhysicalAddresses[PhysicalAddressKey.Business] = physicalAddressEntry;
					contact.PhysicalAddresses[PhysicalAddressKey.Other] = physicalAddressEntry3;
				}
				catch
				{
				}
				try
				{
					// Each flag records whether its email slot got a name or an address. Only
					// flagged slots are stored on the contact, so a slot with neither is left out.
					bool flag = false;
					string displayName2 = mainCont.ElectronicAddresses.Email1.DisplayName;
					if (!string.IsNullOrEmpty(displayName2))
					{
						emailAddress.Name = displayName2;
						flag = true;
					}
					string emailAddress4 = mainCont.ElectronicAddresses.Email1.EmailAddress;
					if (!string.IsNullOrEmpty(emailAddress4))
					{
						emailAddress.Address = emailAddress4;
						flag = true;
					}
					bool flag2 = false;
					string displayName3 = mainCont.ElectronicAddresses.Email2.DisplayName;
					if (!string.IsNullOrEmpty(displayName3))
					{
						emailAddress2.Name = displayName3;
						flag2 = true;
					}
					string emailAddress5 = mainCont.ElectronicAddresses.Email2.EmailAddress;
					if (!string.IsNullOrEmpty(emailAddress5))
					{
						emailAddress2.Address = emailAddress5;
						flag2 = true;
					}
					bool flag3 = false;
					string displayName4 = mainCont.ElectronicAddresses.Email3.DisplayName;
					if (!string.IsNullOrEmpty(displayName4))
					{
						emailAddress3.Name = displayName4;
						flag3 = true;
					}
					string emailAddress6 = mainCont.ElectronicAddresses.Email3.EmailAddress;
					if (!string.IsNullOrEmpty(emailAddress6))
					{
						emailAddress3.Address = emailAddress6;
						flag3 = true;
					}
					if (flag)
					{
						contact.EmailAddresses[EmailAddressKey.EmailAddress1] = emailAddress;
					}
					if (flag2)
					{
						contact.EmailAddresses[EmailAddressKey.EmailAddress2] = emailAddress2;
					}
					if (flag3)
					{
						contact.EmailAddresses[EmailAddressKey.EmailAddress3] = emailAddress3;
					}
				}
				catch
				{
				}
				try
				{
					string assistantTelephoneNumber = mainCont.Telephones.AssistantTelephoneNumber;
					if (!string.IsNullOrEmpty(assistantTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.AssistantPhone] = assistantTelephoneNumber;
					}
					string business2TelephoneNumber = mainCont.Telephones.Business2TelephoneNumber;
					if (!string.IsNullOrEmpty(business2TelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.BusinessPhone2] = business2TelephoneNumber;
					}
					string businessTelephoneNumber = mainCont.Telephones.BusinessTelephoneNumber;
					if (!string.IsNullOrEmpty(businessTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = businessTelephoneNumber;
					}
					string callbackTelephoneNumber = mainCont.Telephones.CallbackTelephoneNumber;
					if (!string.IsNullOrEmpty(callbackTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.Callback] = callbackTelephoneNumber;
					}
					// Fax numbers come from ElectronicAddresses, not from Telephones, and are
					// stored under the phone-number keys.
					string faxNumber = mainCont.ElectronicAddresses.HomeFax.FaxNumber;
					if (!string.IsNullOrEmpty(faxNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.HomeFax] = faxNumber;
					}
					string faxNumber2 = mainCont.ElectronicAddresses.BusinessFax.FaxNumber;
					if (!string.IsNullOrEmpty(faxNumber2))
					{
						contact.PhoneNumbers[PhoneNumberKey.BusinessFax] = faxNumber2;
					}
					string carTelephoneNumber = mainCont.Telephones.CarTelephoneNumber;
					if (!string.IsNullOrEmpty(carTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.CarPhone] = carTelephoneNumber;
					}
					string companyMainTelephoneNumber = mainCont.Telephones.CompanyMainTelephoneNumber;
					if (!string.IsNullOrEmpty(companyMainTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.CompanyMainPhone] = companyMainTelephoneNumber;
					}
					string home2TelephoneNumber = mainCont.Telephones.Home2TelephoneNumber;
					if (!string.IsNullOrEmpty(home2TelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.HomePhone2] = home2TelephoneNumber;
					}
					string homeTelephoneNumber = mainCont.Telephones.HomeTelephoneNumber;
					if (!string.IsNullOrEmpty(homeTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.HomePhone] = homeTelephoneNumber;
					}
					string isdnNumber = mainCont.Telephones.IsdnNumber;
					if (!string.IsNullOrEmpty(isdnNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.Isdn] = isdnNumber;
					}
					string mobileTelephoneNumber2 = mainCont.Telephones.MobileTelephoneNumber;
					if (!string.IsNullOrEmpty(mobileTelephoneNumber2))
					{
						contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = mobileTelephoneNumber2;
					}
					string otherTelephoneNumber2 = mainCont.Telephones.OtherTelephoneNumber;
					if (!string.IsNullOrEmpty(otherTelephoneNumber2))
					{
						contact.PhoneNumbers[PhoneNumberKey.OtherTelephone] = otherTelephoneNumber2;
					}
					string pagerTelephoneNumber = mainCont.Telephones.PagerTelephoneNumber;
					if (!string.IsNullOrEmpty(pagerTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.Pager] = pagerTelephoneNumber;
					}
					string primaryTelephoneNumber = mainCont.Telephones.PrimaryTelephoneNumber;
					if (!string.IsNullOrEmpty(primaryTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.PrimaryPhone] = primaryTelephoneNumber;
					}
					string radioTelephoneNumber = mainCont.Telephones.RadioTelephoneNumber;
					if (!string.IsNullOrEmpty(radioTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.RadioPhone] = radioTelephoneNumber;
					}
					string telexNumber = mainCont.Telephones.TelexNumber;
					if (!string.IsNullOrEmpty(telexNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.Telex] = telexNumber;
					}
					string ttyTddPhoneNumber = mainCont.Telephones.TtyTddPhoneNumber;
					if (!string.IsNullOrEmpty(ttyTddPhoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.TtyTddPhone] = ttyTddPhoneNumber;
					}
					string initials = mainCont.NameInfo.Initials;
					if (!string.IsNullOrEmpty(initials))
					{
						contact.Initials = initials;
					}
					string nickname = mainCont.NameInfo.Nickname;
					if (!string.IsNullOrEmpty(nickname))
					{
						contact.NickName = nickname;
					}
					string body = mainCont.Body;
					if (!string.IsNullOrEmpty(body))
					{
						contact.Body = body;
					}
				}
				catch
				{
				}
				try
				{
					contact.Save(folderId);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Converts the message with ToMapiMessageItem and copies body, attachments, start,
		/// subject, location and end into a new EWS Appointment. Saving is in a separate try, so
		/// whatever was copied before a failure is still saved.
		/// </summary>
		private void SaveAppointment(FolderId folderId, MapiMessage message)
		{
			try
			{
				Appointment appointment = new Appointment(exservices);
				try
				{
					// The cast sits inside the inner try, so a message that is not a calendar item
					// still produces an empty appointment in the folder.
					MapiCalendar mapiCalendar = (MapiCalendar)message.ToMapiMessageItem();
					appointment.Body = mapiCalendar.Body;
					// Each attachment is added from its bytes under its file name. A failing
					// attachment is skipped and the rest are still added.
					if (mapiCalendar.Attachments.Count > 0)
					{
						foreach (MapiAttachment mapiAttachment in mapiCalendar.Attachments)
						{
							try
							{
								appointment.Attachments.AddFileAttachment(mapiAttachment.FileName, mapiAttachment.BinaryData);
							}
							catch
							{
							}
						}
					}
					appointment.Start = mapiCalendar.StartDate;
					appointment.Subject = mapiCalendar.Subject;
					appointment.Location = mapiCalendar.Location;
					appointment.End = mapiCalendar.EndDate;
				}
				catch
				{
				}
				try
				{
					appointment.Save(folderId);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Saves a note as an EmailMessage whose ItemClass is overwritten with the HkUgpETMHX(2632)
		/// string. Only the plain-text body and the subject are carried over.
		/// </summary>
		private void SaveNote(FolderId folderId, MapiMessage message)
		{
			try
			{
				EmailMessage emailMessage = new EmailMessage(exservices);
				try
				{
					emailMessage.Body = new MessageBody(BodyType.Text, message.Body);
					emailMessage.ItemClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2632);
					emailMessage.Subject = message.Subject;
				}
				catch
				{
				}
				try
				{
					emailMessage.Save(folderId);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Same conversion as SaveTask, but static, with the service passed in instead of read from
		/// exservices.
		/// </summary>
		private static void SaveTaskItem(ExchangeService service, FolderId folderId, MapiMessage message)
		{
			try
			{
				Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(service);
				MapiTask mapiTask = new MapiTask();
				mapiTask = (MapiTask)message.ToMapiMessageItem();
				try
				{
					task.Body = mapiTask.Body;
					if (mapiTask.Attachments.Count > 0)
					{
						foreach (MapiAttachment mapiAttachment in mapiTask.Attachments)
						{
							try
							{
								task.Attachments.AddFileAttachment(mapiAttachment.FileName, mapiAttachment.BinaryData);
							}
							catch
							{
							}
						}
					}
					// Start and due dates are wrapped as non-null nullable values, so the saved
					// task carries both dates.
					task.StartDate = new DateTime?(mapiTask.StartDate);
					task.Subject = mapiTask.Subject;
					task.DueDate = new DateTime?(mapiTask.DueDate);
				}
				catch
				{
				}
				try
				{
					task.Save(folderId);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Converts the message to a MapiTask and copies body, attachments, start date, subject and
		/// due date into a new EWS Task, then saves it into the folder.
		/// </summary>
		private void SaveTask(FolderId folderId, MapiMessage message)
		{
			try
			{
				Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(exservices);
				MapiTask mapiTask = new MapiTask();
				// The cast is outside the inner try. A message that is not a task therefore ends
				// in the outer catch and nothing is saved, unlike SaveAppointment.
				mapiTask = (MapiTask)message.ToMapiMessageItem();
				try
				{
					task.Body = mapiTask.Body;
					if (mapiTask.Attachments.Count > 0)
					{
						foreach (MapiAttachment mapiAttachment in mapiTask.Attachments)
						{
							try
							{
								task.Attachments.AddFileAttachment(mapiAttachment.FileName, mapiAttachment.BinaryData);
							}
							catch
							{
							}
						}
					}
					task.StartDate = new DateTime?(mapiTask.StartDate);
					task.Subject = mapiTask.Subject;
					task.DueDate = new DateTime?(mapiTask.DueDate);
				}
				catch
				{
				}
				try
				{
					task.Save(folderId);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Resolves a folder path to an EWS folder, creating missing levels. The path splits on the
		/// HkUgpETMHX(3966) and HkUgpETMHX(3954) strings, and the class argument is normalised. A
		/// lowercased path containing the 2886, 2904 or 2988 marker returns that mailbox's
		/// well-known Contacts, Calendar or Tasks folder at once. Any other path is walked from the
		/// message-folder root, reusing a child with the same display name or creating one.
		/// Exceptions yield null.
		/// </summary>
		private Microsoft.Exchange.WebServices.Data.Folder FindOrCreateFolder(string folderPath, string folderClass)
		{
			try
			{
				bool isContactsPath = false;
				bool isCalendarPath = false;
				string[] segments = folderPath.Split(new string[]
				{
					Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966),
					Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3954)
				}, StringSplitOptions.None);
				// Each pair of accepted spellings collapses onto one class string. Anything else
				// passes through unchanged, including the empty string the worker passes.
				if (folderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18848) || folderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2904))
				{
					folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2518);
				}
				else if (folderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18874) || folderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3000))
				{
					folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18894);
				}
				else if (folderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2768) || folderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2988))
				{
					folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2780);
				}
				else if (folderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2586) || folderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18922))
				{
					folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2600);
				}
				else if (folderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18934) || folderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2886))
				{
					folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2446);
				}
				if (folderPath.ToLower().Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2886)))
				{
					isContactsPath = true;
				}
				else if (folderPath.ToLower().Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2904)))
				{
					isCalendarPath = true;
				}
				Microsoft.Exchange.WebServices.Data.Folder folder = null;
				FolderId folderId = null;
				// With a target mailbox, the root FolderId names that mailbox and no bind is made.
				// Without one, the root of the service's own mailbox is bound and its Id taken.
				if (!string.IsNullOrEmpty(targetMailbox))
				{
					folderId = new FolderId(WellKnownFolderName.MsgFolderRoot, new Mailbox(targetMailbox));
				}
				else
				{
					folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.MsgFolderRoot);
					folderId = folder.Id;
				}
				// The three well-known folders are bound again on every call, so each imported
				// folder costs three extra EWS requests here.
				if (!string.IsNullOrEmpty(targetMailbox))
				{
					contactsFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, new FolderId(WellKnownFolderName.Contacts, new Mailbox(targetMailbox)));
					calendarFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, new FolderId(WellKnownFolderName.Calendar, new Mailbox(targetMailbox)));
					tasksFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, new FolderId(WellKnownFolderName.Tasks, new Mailbox(targetMailbox)));
				}
				else
				{
					contactsFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Contacts);
					calendarFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Calendar);
					tasksFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Tasks);
				}
				if (folderPath.ToLower().Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2886)))
				{
					if (!string.IsNullOrEmpty(targetMailbox))
					{
						folderId = new FolderId(WellKnownFolderName.Contacts, new Mailbox(targetMailbox));
						folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, folderId);
						return folder;
					}
					folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Contacts);
					return folder;
				}
				if (folderPath.ToLower().Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2904)))
				{
					if (!string.IsNullOrEmpty(targetMailbox))
					{
						folderId = new FolderId(WellKnownFolderName.Calendar, new Mailbox(targetMailbox));
						folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, folderId);
						return folder;
					}
					folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Calendar);
					return folder;
				}
				if (folderPath.ToLower().Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2988)))
				{
					if (!string.IsNullOrEmpty(targetMailbox))
					{
						folderId = new FolderId(WellKnownFolderName.Tasks, new Mailbox(targetMailbox));
						folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, folderId);
						return folder;
					}
					folder = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Tasks);
					return folder;
				}
				// Each segment is looked up among the children of the previous level, and folderId
				// moves to the matched or created child. A path of segments A then B therefore
				// yields folder B under A under the root.
				foreach (string segment in segments)
				{
					if (!string.IsNullOrEmpty(segment) && exservices != null)
					{
						try
						{
							// A FolderView of int.MaxValue asks for all children of the current
							// level in one call.
							FindFoldersResults findFoldersResults = exservices.FindFolders(folderId, new FolderView(int.MaxValue));
							bool found = false;
							foreach (Microsoft.Exchange.WebServices.Data.Folder child in findFoldersResults)
							{
								if (isContactsPath)
								{
									if (child.FolderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2446))
									{
										contactsFolder = child;
									}
								}
								else if (isCalendarPath && child.FolderClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2518))
								{
									calendarFolder = child;
								}
								// The loop does not break on a match, so when several children
								// share the segment's display name the last one listed wins.
								if (child.DisplayName == segment)
								{
									found = true;
									folder = child;
									folderId = child.Id;
								}
							}
							if (!found)
							{
								// An empty class is chosen from the segment's name, and unmatched
								// names get the HkUgpETMHX(3882) class. Once chosen it is kept, so
								// every deeper folder created for this path gets the class picked
								// for the first missing segment.
								if (folderClass == "")
								{
									if (segment == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2220))
									{
										folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3882);
									}
									else if (segment == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2426))
									{
										folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2446);
									}
									else if (segment == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2498))
									{
										folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2518);
									}
									else if (segment == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2664))
									{
										folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18894);
									}
									else if (segment == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2586))
									{
										folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2600);
									}
									else if (segment == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18952))
									{
										folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2780);
									}
									else
									{
										folderClass = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3882);
									}
								}
								Microsoft.Exchange.WebServices.Data.Folder newFolder = new Microsoft.Exchange.WebServices.Data.Folder(exservices);
								newFolder.DisplayName = segment;
								newFolder.FolderClass = folderClass;
								// Saving under folderId creates the folder as a child of the
								// current level, which gives it the Id used for the next segment.
								newFolder.Save(folderId);
								folder = newFolder;
								folderId = newFolder.Id;
							}
						}
						catch (Exception ex)
						{
							// A failure on one segment is logged to the console and the walk goes
							// on with the same folderId. The next segment is then looked up under
							// the last level that resolved.
							Console.WriteLine(ex.Message);
						}
					}
				}
				// Returns the last resolved folder. A path with no non-empty segments returns the
				// root bound above, or null when a target mailbox is set, because that branch
				// never binds the root.
				return folder;
			}
			catch (Exception ex2)
			{
				Console.WriteLine(ex2.Message);
				return null;
			}
		}

		/// <summary>
		/// Wraps FindOrCreateFolder with an error box and a fallback. FindOrCreateFolder catches
		/// its own exceptions and returns null, so null can still come back here and leave
		/// targetFolder null.
		/// </summary>
		private Microsoft.Exchange.WebServices.Data.Folder GetTargetFolder(string folderPath, string folderClass)
		{
			Microsoft.Exchange.WebServices.Data.Folder result;
			try
			{
				result = FindOrCreateFolder(folderPath, folderClass);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(292), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// The fallback binds the service's own Inbox, not the target mailbox's.
				result = Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, WellKnownFolderName.Inbox);
			}
			return result;
		}

		/// <summary>
		/// Accepts an address only when MailAddress parses it and the parsed Address equals the
		/// input. An input with a display name and angle brackets parses, but returns false because
		/// Address drops the name.
		/// </summary>
		private bool IsValidEmail(string address)
		{
			bool result;
			try
			{
				System.Net.Mail.MailAddress mailAddress = new System.Net.Mail.MailAddress(address);
				result = mailAddress.Address == address;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Strict at both ends: a value equal to start or to end returns false.
		/// </summary>
		private bool IsBetween(DateTime value, DateTime start, DateTime end)
		{
			return start < value && value < end;
		}

		/// <summary>
		/// Saves a contact only when its MessageClass equals the HkUgpETMHX(2446) or
		/// HkUgpETMHX(2472) string. Other classes are not saved, and nothing is saved while
		/// targetFolder is null.
		/// </summary>
		private void ImportContact(string messageClass, MapiContact contact)
		{
			try
			{
				if (targetFolder != null)
				{
					try
					{
						if (messageClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2446) || messageClass == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2472))
						{
							SaveContact(targetFolder.Id, contact);
						}
					}
					catch (Exception)
					{
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Collects the entries filed under exactly this folder path whose lowercased file name
		/// contains the HkUgpETMHX(3978) string. Entries of subfolders carry other paths and are
		/// left out. An empty result makes the worker skip the folder without creating it on the
		/// server.
		/// </summary>
		private List<ArchiveFileInfo> GetMessageEntries(string folderPath)
		{
			List<ArchiveFileInfo> list = new List<ArchiveFileInfo>();
			foreach (OLMFileInfo fileInfo in olmfileInfo)
			{
				if (folderPath == fileInfo.FolderPath && fileInfo.FileName.ToLower().Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3978)))
				{
					list.Add(fileInfo.entry);
				}
			}
			return list;
		}

		/// <summary>
		/// Runs on the BackgroundWorker thread. For each archive it switches the form and converter
		/// state to that archive, marks the archive as in progress, imports each checked folder
		/// that has entries and then marks it done. Each entry is read by the converter and
		/// dispatched by its messagetype. At the end it re-enables the controls, then either closes
		/// the form or shows a message box.
		/// </summary>
		private void ImportWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			if (sourceFileListData != null)
			{
				// On the worker thread InvokeRequired is true, so the controls are disabled
				// through Invoke. The else branch covers a direct call on the UI thread.
				if (btnImportData.InvokeRequired)
				{
					btnImportData.Invoke(new MethodInvoker(DisableControls));
				}
				else
				{
					btnImportData.Enabled = false;
					olvFileInfo.Enabled = false;
				}
				using (List<sourceFileList>.Enumerator enumerator = sourceFileListData.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						sourceFileList sfileInfo = enumerator.Current;
						FolderList = sfileInfo.FolderList;
						// The assignments inside the call arguments update the form fields and the
						// converter together. This keeps GetMessageEntries, which reads
						// olmfileInfo, and the converter on the same archive.
						olmReader.SetTempPath(tempPath = sfileInfo.tempPath);
						List<OLMFolderInfo> list;
						olmReader.SetFolderInfo(list = sfileInfo.olmfolderInfo);
						olmfolderInfo = list;
						List<OLMFileInfo> list2;
						olmReader.SetFileInfo(list2 = sfileInfo.olmfileInfo);
						olmfileInfo = list2;
						SevenZipExtractor zipfile;
						olmReader.SetExtractFile(zipfile = sfileInfo.zipfile);
						this.zipfile = zipfile;
						DestinationStoreName = sfileInfo.FileName;
						// Must be set before GetTargetFolder, because FindOrCreateFolder decides
						// from it which mailbox to address.
						targetMailbox = sfileInfo.Mailbox;
						// The row shows the HkUgpETMHX(18966) status while the archive is
						// processed and the HkUgpETMHX(2864) status once it is done.
						sfileInfo.Status = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18966);
						if (prBarOutput.InvokeRequired)
						{
							prBarOutput.Invoke(new MethodInvoker(delegate()
							{
								this.olvFileInfo.RefreshObject(sfileInfo);
							}));
						}
						else
						{
							this.olvFileInfo.RefreshObject(sfileInfo);
						}
						foreach (OLMFolderInfo folderInfo in olmfolderInfo)
						{
							// Only folders whose node is checked in the dialog's tree are imported:
							// the node's FullPath is the archive's path followed by the folder's
							// tree path, as LoadFolderTree builds it from clsFolderList.FullPath.
							if (IsFolderNodeChecked(sfileInfo.FilePath + folderInfo.FolderTreePath))
							{
								try
								{
									// With FileName F and tree path P, the raw name is F, then the
									// HkUgpETMHX(3966) string, then P. The seven Replace calls
									// remove fixed substrings wherever they occur, including
									// inside F.
									string folderName = DestinationStoreName + Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + folderInfo.FolderTreePath;
									folderName = folderName.Replace(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4020), "");
									folderName = folderName.Replace(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4036), "");
									folderName = folderName.Replace(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4052), "");
									folderName = folderName.Replace(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4106), "");
									folderName = folderName.Replace(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4160), "");
									folderName = folderName.Replace(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4166), "");
									folderName = folderName.Replace(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4172), "");
									// Folders whose FolderPath contains the HkUgpETMHX(4178)
									// string, or whose cleaned name is empty, are not imported.
									if (!folderInfo.FolderPath.Contains(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4178)) & !string.IsNullOrEmpty(folderName))
									{
										// Set before GetMessageEntries, which matches entries
										// against it.
										currentFolderPath = folderInfo.FolderPath;
										List<ArchiveFileInfo> entries = GetMessageEntries(currentFolderPath);
										if (entries.Count > 0)
										{
											// The empty class lets FindOrCreateFolder choose each
											// new folder's class from its segment names.
											targetFolder = GetTargetFolder(folderName, "");
											try
											{
												// num counts the items handled in this folder. It
												// drives the progress bar, the status text and the
												// 30-item limit.
												int num = 0;
												if (prBarOutput.InvokeRequired)
												{
													prBarOutput.Invoke(new MethodInvoker(delegate()
													{
														this.lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(50876);
														this.lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4322) + folderName + Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
														this.lblOutput.Refresh();
														// Maximum is the folder's entry count while Value
														// counts items, so a single entry that holds many
														// items can push Value past Maximum; those
														// assignments are inside try blocks.
														this.prBarOutput.Maximum = entries.Count;
													}));
												}
												else
												{
													lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4288);
													lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4322) + folderName + Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
													lblOutput.Refresh();
													prBarOutput.Maximum = entries.Count;
												}
												num = 0;
												using (List<ArchiveFileInfo>.Enumerator enumerator3 = entries.GetEnumerator())
												{
													while (enumerator3.MoveNext())
													{
														ArchiveFileInfo item = enumerator3.Current;
														// Each entry is read and parsed by the converter
														// into an OLMMessageInfo whose messagetype selects a
														// branch below. Entries of any other type are passed
														// over.
														OLMMessageInfo mailItemInfo = olmReader.GetOlmMessages(item, item.FileName);
														if (mailItemInfo.messagetype == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4400))
														{
															// Unless SoftwareAs matches the HkUgpETMHX(4414)
															// string in lowercase, a folder stops after 30 mail
															// items: num reaches 30 after the thirtieth import
															// and the next check sees num > 29. This break
															// leaves the whole entry loop of the folder.
															if (SoftwareAs.ToLower() != Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && num > 29)
															{
																break;
															}
															// ImportMessage routes by MessageClass, so a mail
															// entry can also be stored as an appointment, task
															// or note.
															MapiMessage mapiMessage = olmReader.ConvertMailtoPST(mailItemInfo);
															ImportMessage(mapiMessage.MessageClass, mapiMessage);
															num++;
															if (btnImportData.InvokeRequired)
															{
																btnImportData.Invoke(new MethodInvoker(delegate()
																{
																	try
																	{
																		// Invoke blocks until the UI thread has run the
																		// delegate, so the captured num still holds this
																		// item's count when it is displayed.
																		this.prBarOutput.Value = num;
																		if (mapiMessage.Subject != null)
																		{
																			this.lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18984) + num.ToString() + Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + mapiMessage.Subject.ToString() + Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
																			this.lblOutput.Refresh();
																		}
																	}
																	catch
																	{
																	}
																}));
															}
															else
															{
																try
																{
																	if (mapiMessage.Subject != null)
																	{
																		lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18984) + num.ToString() + Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + mapiMessage.Subject.ToString() + Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
																		lblOutput.Refresh();
																	}
																}
																catch
																{
																}
															}
														}
														else if (mailItemInfo.messagetype == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2886))
														{
															if (btnImportData.InvokeRequired)
															{
																btnImportData.Invoke(new MethodInvoker(delegate()
																{
																	// Maximum becomes the entry's contact count, or zero
																	// when the list is null.
																	this.prBarOutput.Maximum = mailItemInfo.ContactInfo?.Count ?? 0;
																}));
															}
															else
															{
																prBarOutput.Maximum = mailItemInfo.ContactInfo?.Count ?? 0;
															}
															if (mailItemInfo.ContactInfo != null)
															{
																// num restarts at 0 for each contact entry, so the
																// 30-item limit and the progress bar apply to each
																// contact entry rather than to the whole folder.
																// Here the break leaves only this entry's contact
																// loop.
																num = 0;
																foreach (ContactInfoData item2 in mailItemInfo.ContactInfo)
																{
																	if (SoftwareAs.ToLower() != Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && num > 29)
																	{
																		break;
																	}
																	// Each contact is converted and passed to
																	// ImportContact, which saves it only for the two
																	// contact classes.
																	MapiContact mapiContact = olmReader.GetAsMapiContact(item2);
																	ImportContact(mapiContact.MessageClass, mapiContact);
																	num++;
																	if (btnImportData.InvokeRequired)
																	{
																		btnImportData.Invoke(new MethodInvoker(delegate()
																		{
																			try
																			{
																				this.prBarOutput.Value = num;
																				this.lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19054) + num.ToString();
																				this.lblOutput.Refresh();
																			}
																			catch
																			{
																			}
																		}));
																	}
																	else
																	{
																		try
																		{
																			prBarOutput.Value = num;
																			lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19054) + num.ToString();
																			lblOutput.Refresh();
																		}
																		catch
																		{
																		}
																	}
																}
															}
														}
														else if (mailItemInfo.messagetype == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2924))
														{
															// Appointments continue the folder's num without
															// resetting it, and Maximum stays at the folder's
															// entry count. Once the limit is hit, each later
															// appointment entry breaks on its first item.
															if (mailItemInfo.appointmentList != null)
															{
																foreach (AppointmentInfoData value in mailItemInfo.appointmentList)
																{
																	if (SoftwareAs.ToLower() != Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && num > 29)
																	{
																		break;
																	}
																	// Each appointment goes through
																	// GetAsMapiCalendarItem and counts toward num and
																	// the progress bar.
																	olmReader.GetAsMapiCalendarItem(value);
																	num++;
																	if (btnImportData.InvokeRequired)
																	{
																		btnImportData.Invoke(new MethodInvoker(delegate()
																		{
																			try
																			{
																				this.prBarOutput.Value = num;
																				this.lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19124) + num.ToString();
																				this.lblOutput.Refresh();
																			}
																			catch
																			{
																			}
																		}));
																	}
																	else
																	{
																		try
																		{
																			prBarOutput.Value = num;
																			lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19124) + num.ToString();
																			lblOutput.Refresh();
																		}
																		catch
																		{
																		}
																	}
																}
															}
														}
														else if (mailItemInfo.messagetype == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2988))
														{
															if (mailItemInfo.taskList != null)
															{
																foreach (TaskInfoData value2 in mailItemInfo.taskList)
																{
																	if (SoftwareAs.ToLower() != Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && num > 29)
																	{
																		break;
																	}
																	// Each task goes through GetOlmToTask and counts
																	// toward num, with the same limit and progress
																	// handling as appointments.
																	olmReader.GetOlmToTask(value2);
																	num++;
																	if (btnImportData.InvokeRequired)
																	{
																		btnImportData.Invoke(new MethodInvoker(delegate()
																		{
																			try
																			{
																				this.prBarOutput.Value = num;
																				this.lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19202) + num.ToString();
																				this.lblOutput.Refresh();
																			}
																			catch
																			{
																			}
																		}));
																	}
																	else
																	{
																		try
																		{
																			prBarOutput.Value = num;
																			lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19202) + num.ToString();
																			lblOutput.Refresh();
																		}
																		catch
																		{
																		}
																	}
																}
															}
														}
														else if (mailItemInfo.messagetype == Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(18922) && mailItemInfo.noteList != null)
														{
															// Notes are handled only when noteList is non-null.
															// Each note goes through GetOlmToNote and counts
															// toward num.
															foreach (NoteInfoData value3 in mailItemInfo.noteList)
															{
																if (SoftwareAs.ToLower() != Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && num > 29)
																{
																	break;
																}
																olmReader.GetOlmToNote(value3);
																num++;
																if (btnImportData.InvokeRequired)
																{
																	btnImportData.Invoke(new MethodInvoker(delegate()
																	{
																		try
																		{
																			this.prBarOutput.Value = num;
																			this.lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(51010) + num.ToString();
																			this.lblOutput.Refresh();
																		}
																		catch
																		{
																		}
																	}));
																}
																else
																{
																	try
																	{
																		prBarOutput.Value = num;
																		lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19266) + num.ToString();
																		lblOutput.Refresh();
																	}
																	catch
																	{
																	}
																}
															}
														}
													}
												}
											}
											catch
											{
											}
										}
									}
								}
								catch
								{
								}
							}
						}
						// The done status is set once the archive's folders have been walked,
						// including when items inside failed, since those failures are swallowed.
						sfileInfo.Status = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2864);
						if (prBarOutput.InvokeRequired)
						{
							prBarOutput.Invoke(new MethodInvoker(delegate()
							{
								this.olvFileInfo.RefreshObject(sfileInfo);
							}));
						}
						else
						{
							this.olvFileInfo.RefreshObject(sfileInfo);
						}
					}
				}
				// EnableControls resets the progress bar, relabels the close button and sets the
				// final label; the else branch does the same directly.
				if (btnImportData.InvokeRequired)
				{
					btnImportData.Invoke(new MethodInvoker(EnableControls));
				}
				else
				{
					olvFileInfo.Enabled = true;
					btnImportData.Enabled = true;
					prBarOutput.Value = 0;
					btnBrowseOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2864);
					lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4472);
				}
			}
			// Whatever the outcome of the imports, the worker ends by either closing the form or
			// showing the final message box.
			if (closeAfterImport)
			{
				if (prBarOutput.InvokeRequired)
				{
					prBarOutput.Invoke(new MethodInvoker(CloseForm));
				}
				else
				{
					Close();
				}
			}
			else
			{
				// The message is shown on the form's thread, like every other change of the UI here.
				prBarOutput.Invoke(new MethodInvoker(delegate()
				{
					MessageBox.Show(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19332), this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}));
			}
		}

		/// <summary>
		/// Copies a node's new check state onto all its descendants. Each folder is tested on its
		/// own node, so unchecking a parent excludes its subtree, while a child checked under an
		/// unchecked parent is still imported.
		/// </summary>
		private void tvOlfxFolderInfo_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (e.Node.Checked)
			{
				CheckChildNodes(e.Node, true);
				return;
			}
			CheckChildNodes(e.Node, false);
		}

		/// <summary>
		/// Handler for btnBrowseOutput's Click as wired in InitializeComponent. It closes the form.
		/// </summary>
		private void lkCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Sets destination as the Mailbox of every archive whose FilePath equals source and
		/// repaints those rows, so duplicate paths all change. Nothing changes while MailBoxList is
		/// empty.
		/// </summary>
		public void ChangeMappingField(string source, string destination)
		{
			if (MailBoxList.Count > 0)
			{
				foreach (sourceFileList sourceFileList in sourceFileListData)
				{
					if (sourceFileList.FilePath == source)
					{
						sourceFileList.Mailbox = destination;
						this.olvFileInfo.RefreshObject(sourceFileList);
					}
				}
			}
		}

		/// <summary>
		/// Returns the first archive with this FilePath, or a new empty sourceFileList when none
		/// matches, so the result is never null.
		/// </summary>
		public sourceFileList getSourceFileNode(string filepath)
		{
			sourceFileList result = new sourceFileList();
			foreach (sourceFileList sourceFileList in sourceFileListData)
			{
				try
				{
					if (sourceFileList.FilePath == filepath)
					{
						result = sourceFileList;
						break;
					}
				}
				catch
				{
				}
			}
			return result;
		}

		/// <summary>
		/// Opens the Mapping dialog for the selected row, selecting the first row when none is
		/// selected. The row's text is the archive path and sub-item 1 holds the current mailbox;
		/// both go to the dialog together with the mailbox list and the service. Nothing opens when
		/// MailBoxList is empty, the text is empty, or a dialog is already open.
		/// </summary>
		public void ColumnMapping()
		{
			if (olvFileInfo.Items.Count > 0)
			{
				if (olvFileInfo.SelectedItem == null)
				{
					olvFileInfo.Items[0].Selected = true;
					olvFileInfo.Select();
				}
				if (olvFileInfo.SelectedItem != null)
				{
					string text = olvFileInfo.SelectedItem.Text.ToString();
					string text2 = olvFileInfo.SelectedItem.SubItems[1].Text.ToString();
					if (text != "" && MailBoxList.Count > 0 && mappingForm == null)
					{
						sourceFileList nodeData = getSourceFileNode(text);
						mappingForm = new Mapping();
						mappingForm.Owner = this;
						mappingForm.CurrentPSTFile = text;
						mappingForm.OutlookMappingText = text2;
						mappingForm.MailBoxList = MailBoxList;
						mappingForm.NodeData = nodeData;
						mappingForm.exchange_client = exservices;
						mappingForm.StartPosition = FormStartPosition.CenterParent;
						// When the dialog closes with changeAction set, its CurrentPSTFile and
						// OutlookMappingText are written back through ChangeMappingField. The
						// field is then cleared so the next click can open a new dialog.
						mappingForm.FormClosed += delegate(object sender, FormClosedEventArgs e)
						{
							if (this.mappingForm != null && this.mappingForm.changeAction)
							{
								string currentPSTFile = this.mappingForm.CurrentPSTFile;
								string outlookMappingText = this.mappingForm.OutlookMappingText;
								this.ChangeMappingField(currentPSTFile, outlookMappingText);
								nodeData = this.mappingForm.NodeData;
							}
							this.mappingForm = null;
							this.Enabled = true;
						};
						mappingForm.ShowDialog();
					}
				}
			}
		}

		/// <summary>
		/// Any click on the list, including one on a row that is already selected, opens the
		/// mapping dialog.
		/// </summary>
		private void olvFileInfo_Click(object sender, EventArgs e)
		{
			ColumnMapping();
		}

		private void olvFileInfo_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Keys.Return converts to char 13, so pressing Enter opens the mapping dialog the same
			// way as a click.
			if (e.KeyChar == Convert.ToChar(Keys.Return))
			{
				ColumnMapping();
			}
		}

		/// <summary>
		/// Disposing the designer container also disposes imgList, which it owns, before the base
		/// form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls with layout suspended, then resumes layout once at the
		/// end. It loads the banner, icon and tree images from the form's resources and wires the
		/// tree's AfterCheck, both buttons, the list's Click and KeyPress and the form's Load.
		/// Because Load is only attached here, callers can set the data properties between
		/// construction and Show.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Office365));
			this.groupBox3 = new GroupBox();
			this.btnImportData = new Button();
			this.tvOlfxFolderInfo = new TreeView();
			this.imgList = new ImageList(this.components);
			this.label18 = new Label();
			this.lblStatus = new Label();
			this.groupBox5 = new GroupBox();
			this.panel = new Panel();
			this.loadingCircle1 = new LoadingCircle();
			this.label1 = new Label();
			this.btnBrowseOutput = new Button();
			this.lblOutput = new Label();
			this.prBarOutput = new ProgressBar();
			this.label6 = new Label();
			this.olvFileInfo = new FastObjectListView();
			this.cmnOutlookFile = new OLVColumn();
			this.cmnEmailAddress = new OLVColumn();
			this.OLVFileCount = new OLVColumn();
			this.panel1 = new Panel();
			this.panel2 = new Panel();
			this.pictureBox2 = new PictureBox();
			this.groupBox3.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.olvFileInfo).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
			this.SuspendLayout();
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.olvFileInfo);
			this.groupBox3.Location = new Point(235, 97);
			this.groupBox3.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4568);
			this.groupBox3.Size = new Size(487, 300);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19420);
			this.btnImportData.BackColor = SystemColors.ControlDarkDark;
			this.btnImportData.FlatAppearance.BorderColor = Color.Blue;
			this.btnImportData.FlatStyle = FlatStyle.Flat;
			this.btnImportData.ForeColor = Color.White;
			this.btnImportData.Location = new Point(9, 78);
			this.btnImportData.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19546);
			this.btnImportData.Size = new Size(142, 32);
			this.btnImportData.TabIndex = 0;
			this.btnImportData.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19574);
			this.btnImportData.UseVisualStyleBackColor = false;
			this.btnImportData.Click += new EventHandler(this.btnImportData_Click);
			this.tvOlfxFolderInfo.CheckBoxes = true;
			this.tvOlfxFolderInfo.Dock = DockStyle.Fill;
			this.tvOlfxFolderInfo.FullRowSelect = true;
			this.tvOlfxFolderInfo.HideSelection = false;
			this.tvOlfxFolderInfo.ImageIndex = 0;
			this.tvOlfxFolderInfo.ImageList = this.imgList;
			this.tvOlfxFolderInfo.Location = new Point(5, 5);
			this.tvOlfxFolderInfo.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5660);
			this.tvOlfxFolderInfo.SelectedImageIndex = 0;
			this.tvOlfxFolderInfo.Size = new Size(219, 543);
			this.tvOlfxFolderInfo.TabIndex = 21;
			this.tvOlfxFolderInfo.AfterCheck += new TreeViewEventHandler(this.tvOlfxFolderInfo_AfterCheck);
			this.imgList.ImageStream = (ImageListStreamer)resources.GetObject(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5682));
			this.imgList.TransparentColor = Color.Transparent;
			// The product's art is not available (Office365.resx holds none): the list gets a blank
			// image for each of the 11 keys below.
			for (int i = this.imgList.Images.Count; i < 11; i++)
			{
				this.imgList.Images.Add(new Bitmap(16, 16));
			}
			this.imgList.Images.SetKeyName(0, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5730));
			this.imgList.Images.SetKeyName(1, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5750));
			this.imgList.Images.SetKeyName(2, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5778));
			this.imgList.Images.SetKeyName(3, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5806));
			this.imgList.Images.SetKeyName(4, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5832));
			this.imgList.Images.SetKeyName(5, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5854));
			this.imgList.Images.SetKeyName(6, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5876));
			this.imgList.Images.SetKeyName(7, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5902));
			this.imgList.Images.SetKeyName(8, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5930));
			this.imgList.Images.SetKeyName(9, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5952));
			this.imgList.Images.SetKeyName(10, Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(5972));
			this.label18.AutoSize = true;
			this.label18.Font = new Font(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(0), 10.25f, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
			this.label18.ForeColor = SystemColors.ActiveCaptionText;
			this.label18.Location = new Point(543, 65);
			this.label18.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(644);
			this.label18.Size = new Size(90, 13);
			this.label18.TabIndex = 3;
			this.label18.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6000);
			this.lblStatus.AutoSize = true;
			this.lblStatus.Font = new Font(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(0), 10.25f, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
			this.lblStatus.ForeColor = Color.Green;
			this.lblStatus.Location = new Point(629, 65);
			this.lblStatus.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6034);
			this.lblStatus.Size = new Size(92, 13);
			this.lblStatus.TabIndex = 4;
			this.lblStatus.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(3258);
			this.groupBox5.Controls.Add(this.panel);
			this.groupBox5.Controls.Add(this.btnBrowseOutput);
			this.groupBox5.Controls.Add(this.lblOutput);
			this.groupBox5.Controls.Add(this.prBarOutput);
			this.groupBox5.Controls.Add(this.btnImportData);
			this.groupBox5.Location = new Point(236, 403);
			this.groupBox5.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6064);
			this.groupBox5.Size = new Size(485, 132);
			this.groupBox5.TabIndex = 5;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19598);
			this.panel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.panel.BorderStyle = BorderStyle.FixedSingle;
			this.panel.Controls.Add(this.loadingCircle1);
			this.panel.Controls.Add(this.label1);
			this.panel.Location = new Point(263, 78);
			this.panel.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6166);
			this.panel.Size = new Size(214, 31);
			this.panel.TabIndex = 23;
			this.panel.Visible = false;
			this.loadingCircle1.Active = false;
			this.loadingCircle1.BackColor = Color.Transparent;
			this.loadingCircle1.Color = Color.DarkGray;
			this.loadingCircle1.ForeColor = SystemColors.HotTrack;
			this.loadingCircle1.InnerCircleRadius = 5;
			this.loadingCircle1.Location = new Point(0, 3);
			this.loadingCircle1.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6198);
			this.loadingCircle1.NumberSpoke = 12;
			this.loadingCircle1.OuterCircleRadius = 11;
			this.loadingCircle1.RotationSpeed = 80;
			this.loadingCircle1.Size = new Size(37, 24);
			this.loadingCircle1.SpokeThickness = 2;
			this.loadingCircle1.StylePreset = LoadingCircle.StylePresets.MacOSX;
			this.loadingCircle1.TabIndex = 15;
			this.loadingCircle1.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6198);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(38, 7);
			this.label1.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6228);
			this.label1.Size = new Size(157, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6258);
			this.btnBrowseOutput.BackColor = Color.DarkGray;
			this.btnBrowseOutput.FlatAppearance.BorderColor = Color.Blue;
			this.btnBrowseOutput.FlatStyle = FlatStyle.Flat;
			this.btnBrowseOutput.ForeColor = Color.White;
			this.btnBrowseOutput.Location = new Point(157, 79);
			this.btnBrowseOutput.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6326);
			this.btnBrowseOutput.Size = new Size(101, 29);
			this.btnBrowseOutput.TabIndex = 2;
			this.btnBrowseOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6344);
			this.btnBrowseOutput.UseVisualStyleBackColor = false;
			this.btnBrowseOutput.Click += new EventHandler(this.lkCancel_Click);
			this.lblOutput.AutoSize = true;
			this.lblOutput.Location = new Point(6, 33);
			this.lblOutput.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6360);
			this.lblOutput.Size = new Size(52, 13);
			this.lblOutput.TabIndex = 1;
			this.lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6398);
			this.prBarOutput.Location = new Point(6, 60);
			this.prBarOutput.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6432);
			this.prBarOutput.Size = new Size(472, 6);
			this.prBarOutput.TabIndex = 0;
			this.label6.AutoSize = true;
			this.label6.ForeColor = Color.FromArgb(192, 0, 0);
			this.label6.Location = new Point(7, 278);
			this.label6.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4850);
			this.label6.Size = new Size(237, 13);
			this.label6.TabIndex = 7;
			this.label6.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19678);
			this.olvFileInfo.AllColumns.Add(this.cmnOutlookFile);
			this.olvFileInfo.AllColumns.Add(this.cmnEmailAddress);
			this.olvFileInfo.AllColumns.Add(this.OLVFileCount);
			this.olvFileInfo.AllowColumnReorder = true;
			this.olvFileInfo.AllowDrop = true;
			this.olvFileInfo.BorderStyle = BorderStyle.FixedSingle;
			this.olvFileInfo.CellEditUseWholeCell = false;
			this.olvFileInfo.Columns.AddRange(new ColumnHeader[]
			{
				this.cmnOutlookFile,
				this.cmnEmailAddress,
				this.OLVFileCount
			});
			this.olvFileInfo.Cursor = Cursors.Default;
			this.olvFileInfo.FullRowSelect = true;
			this.olvFileInfo.GridLines = true;
			this.olvFileInfo.HeaderUsesThemes = true;
			this.olvFileInfo.HeaderWordWrap = true;
			this.olvFileInfo.HideSelection = false;
			this.olvFileInfo.HighlightBackgroundColor = Color.Empty;
			this.olvFileInfo.HighlightForegroundColor = Color.Empty;
			this.olvFileInfo.IncludeColumnHeadersInCopy = true;
			this.olvFileInfo.Location = new Point(10, 30);
			this.olvFileInfo.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(948);
			this.olvFileInfo.RowHeight = 20;
			this.olvFileInfo.SelectColumnsOnRightClickBehaviour = ObjectListView.ColumnSelectBehaviour.Submenu;
			this.olvFileInfo.ShowGroups = false;
			this.olvFileInfo.ShowImagesOnSubItems = true;
			this.olvFileInfo.Size = new Size(467, 241);
			this.olvFileInfo.TabIndex = 6;
			this.olvFileInfo.UseCompatibleStateImageBehavior = false;
			this.olvFileInfo.UseSubItemCheckBoxes = true;
			this.olvFileInfo.View = View.Details;
			this.olvFileInfo.VirtualMode = true;
			this.olvFileInfo.Click += new EventHandler(this.olvFileInfo_Click);
			this.olvFileInfo.KeyPress += new KeyPressEventHandler(this.olvFileInfo_KeyPress);
			this.cmnOutlookFile.AspectName = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(982);
			this.cmnOutlookFile.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(1002);
			this.cmnOutlookFile.Width = 215;
			this.cmnEmailAddress.AspectName = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19780);
			this.cmnEmailAddress.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19798);
			this.cmnEmailAddress.Width = 189;
			this.OLVFileCount.AspectName = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19834);
			this.OLVFileCount.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19834);
			this.OLVFileCount.Width = 64;
			this.panel1.BackColor = Color.FromArgb(225, 225, 225);
			this.panel1.Controls.Add(this.pictureBox2);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(1234);
			this.panel1.Size = new Size(725, 49);
			this.panel1.TabIndex = 7;
			this.panel2.BackColor = Color.FromArgb(240, 240, 240);
			this.panel2.Controls.Add(this.tvOlfxFolderInfo);
			this.panel2.Dock = DockStyle.Left;
			this.panel2.Location = new Point(0, 49);
			this.panel2.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(1066);
			this.panel2.Padding = new Padding(5);
			this.panel2.Size = new Size(229, 553);
			this.panel2.TabIndex = 8;
			this.pictureBox2.Dock = DockStyle.Fill;
			this.pictureBox2.Image = (Image)resources.GetObject(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(1878));
			this.pictureBox2.Location = new Point(0, 0);
			this.pictureBox2.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(1916);
			this.pictureBox2.Padding = new Padding(3);
			this.pictureBox2.Size = new Size(725, 49);
			this.pictureBox2.TabIndex = 6;
			this.pictureBox2.TabStop = false;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ControlLightLight;
			this.ClientSize = new Size(725, 602);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.groupBox3);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = (Icon)resources.GetObject(Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(1250));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(6738);
			this.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(19850);
			this.Load += new EventHandler(this.Office365_Load);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.panel.ResumeLayout(false);
			this.panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.olvFileInfo).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Invoke target that locks the import button and the file list during an import, so
		/// mappings cannot change while archives are processed.
		/// </summary>
		private void DisableControls()
		{
			this.btnImportData.Enabled = false;
			this.olvFileInfo.Enabled = false;
		}

		/// <summary>
		/// UI-thread counterpart of the worker's direct else branch at the end of the import. It
		/// sets the same values in a slightly different order.
		/// </summary>
		private void EnableControls()
		{
			this.olvFileInfo.Enabled = true;
			this.btnImportData.Enabled = true;
			this.prBarOutput.Value = 0;
			this.btnBrowseOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(2864);
			this.lblOutput.Text = Cve6rF1y4fA4YJjOa5.UlrMn7P5x68jdRjSiq.HkUgpETMHX(4472);
		}

		/// <summary>
		/// Invoke target that lets the worker close the form from its own thread.
		/// </summary>
		private void CloseForm()
		{
			Close();
		}
	}
}
