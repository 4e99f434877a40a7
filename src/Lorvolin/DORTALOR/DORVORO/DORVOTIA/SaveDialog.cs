/*
 * Lets the user choose an output folder, or takes a preset one, and saves the edited content on a
 * background worker while a progress bar and label show the percentage. SaveDialog_Load sets the
 * texts and layout. SaveDialog_Shown reads the real input file name and then either starts the
 * save at once or fills the folder combo box. startButton_Click validates the folder, creates it
 * and starts the worker. DoWork stores the result in endState, and RunWorkerCompleted reports it,
 * removes partial output on failure or cancel, frees the native writer and closes the form.
 * SetResourceCulture picks the resource culture folder next to the assembly that best matches the
 * current UI culture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
 
namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
		public partial class SaveDialog:System.Windows.Forms.Form
		{
			/// Required designer variable.
			private System.Windows.Forms.Button cancelButton;
			private System.Windows.Forms.Button startButton;
			private System.Windows.Forms.ComboBox targetFolderListComboBox;
			private System.Windows.Forms.ProgressBar saveProgressBar;
			private System.Windows.Forms.TextBox targetFolderTextBox;
			private System.Windows.Forms.Label progressLabel;
			private System.Windows.Forms.Label label2;
			private System.Windows.Forms.Label label3;
			private System.Windows.Forms.Label label4;
			private System.Windows.Forms.Label percentageLabel;
			private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
			private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
			private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
			/// The file name of scene that is selected for output
			private string inputRealFileName;
			/// The file name of scene that is started editing
			private string firstRealFileName;
			/// Background worker for this form
			private ExBackgroundWorker saveBackgroundWorker;
			/// Handle of CContentInfoWriterWrapper
			private unsafe CContentInfoWriterWrapper *contentInfoWriterWrapper;
			private System.ComponentModel.Container components;
			/// If numContStrmList is not 0, the information is stored in contStrmList.
			public int numContStrmList;
			///  List of information of the stream included in the content input
			unsafe public _SCStrmInfo *contStrmList;
			///  The information about the first scene in scene input
			public SceneCutEditor.Scene firstScene;
			///  Folder that is designated to save the edited content
			public string presetOutputFolder;
			///  Folder that is saved the edited content
			public string outputFolder;
			///  Output file name
			public string outputFileName;
			public bool usePostfix;
			public uint appType;
			/// <summary>
			/// Set in SaveDialog_Shown when the per-user folder list was read. startButton_Click
			/// then validates the typed subfolder name; otherwise it saves straight into the single
			/// shown folder.
			/// </summary>
			public bool existFolderList;
			public bool createMPDFile;
			/// <summary>
			/// Holds 0 after a successful save, the nonzero SaveFile result after a failed one, and
			/// -1 when the output folder can't be created.
			/// </summary>
			public int endState;
			/// <summary>
			/// Set by cancelButton_Click whether or not a save was running, so it also marks a
			/// dialog closed before the save started.
			/// </summary>
			public bool canceled;
			public string hwInfoAppName;
			public int hwInfoMajorVer;
			public int hwInfoMinorVer;
			/// <summary>
			/// Kept in a field only while the cancel confirmation is open; it is disposed and
			/// nulled as soon as the user answers.
			/// </summary>
			public CancelMessageDlg cancelMsgDlg;
			unsafe public SaveDialog()
			{
				// Stays false if InitializeComponent or any later step throws, so the finally
				// block disposes the half-built base form.
				bool constructed = false;
				try {
					//
					// Required for Windows Form Designer support
					//
					InitializeComponent();

					contentInfoWriterWrapper = null;
					saveBackgroundWorker = new ExBackgroundWorker(this);
					// Both flags are needed because the save reports percentages to
					// saveProgressBar and cancelButton_Click calls CancelAsync.
					saveBackgroundWorker.WorkerReportsProgress = true;
					saveBackgroundWorker.WorkerSupportsCancellation = true;
					saveBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(saveBackgroundWorker_DoWork);
					saveBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(saveBackgroundWorker_ProgressChanged);
					saveBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(saveBackgroundWorker_RunWorkerCompleted);
					contStrmList = null;
					canceled = false;
					cancelMsgDlg = null;
					hwInfoAppName = null;
					hwInfoMajorVer = -1;
					hwInfoMinorVer = -1;
					constructed = true;
				} finally {
					if(constructed == false) {
						base.Dispose(true);
					}
				}
			}

			/// Clean up any resources being used.
			#region Dispose
			private void DisposeComponents()
			{
				if(components != null) {
					components.Dispose();
				}
			}

			/// <summary>
			/// The finally block disposes the base form even if a component's Dispose throws. The
			/// native writer wrapper is not released here but in
			/// saveBackgroundWorker_RunWorkerCompleted.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if(disposing) {
					try {
						DisposeComponents();
					} finally {
						base.Dispose(true);
					}
				} else {
					base.Dispose(false);
				}
			}
			#endregion
			
			#region Windows Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify 
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveDialog));
				this.cancelButton = new System.Windows.Forms.Button();
				this.startButton = new System.Windows.Forms.Button();
				this.targetFolderListComboBox = new System.Windows.Forms.ComboBox();
				this.saveProgressBar = new System.Windows.Forms.ProgressBar();
				this.targetFolderTextBox = new System.Windows.Forms.TextBox();
				this.progressLabel = new System.Windows.Forms.Label();
				this.label2 = new System.Windows.Forms.Label();
				this.label3 = new System.Windows.Forms.Label();
				this.label4 = new System.Windows.Forms.Label();
				this.percentageLabel = new System.Windows.Forms.Label();
				this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
				this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
				this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
				this.tableLayoutPanel1.SuspendLayout();
				this.tableLayoutPanel2.SuspendLayout();
				this.tableLayoutPanel3.SuspendLayout();
				this.SuspendLayout();
				// 
				// cancelButton
				// 
				resources.ApplyResources(this.cancelButton, "cancelButton");
				this.cancelButton.Name = "cancelButton";
				this.cancelButton.UseVisualStyleBackColor = true;
				this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
				// 
				// startButton
				// 
				resources.ApplyResources(this.startButton, "startButton");
				this.startButton.Name = "startButton";
				this.startButton.UseVisualStyleBackColor = true;
				this.startButton.Click += new System.EventHandler(this.startButton_Click);
				// 
				// targetFolderListComboBox
				// 
				resources.ApplyResources(this.targetFolderListComboBox, "targetFolderListComboBox");
				this.targetFolderListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.targetFolderListComboBox.FormattingEnabled = true;
				this.targetFolderListComboBox.Name = "targetFolderListComboBox";
				// 
				// saveProgressBar
				// 
				resources.ApplyResources(this.saveProgressBar, "saveProgressBar");
				this.saveProgressBar.Name = "saveProgressBar";
				// 
				// targetFolderTextBox
				// 
				resources.ApplyResources(this.targetFolderTextBox, "targetFolderTextBox");
				this.targetFolderTextBox.Name = "targetFolderTextBox";
				// 
				// progressLabel
				// 
				resources.ApplyResources(this.progressLabel, "progressLabel");
				this.progressLabel.Name = "progressLabel";
				// 
				// label2
				// 
				resources.ApplyResources(this.label2, "label2");
				this.label2.Name = "label2";
				// 
				// label3
				// 
				resources.ApplyResources(this.label3, "label3");
				this.label3.Name = "label3";
				// 
				// label4
				// 
				resources.ApplyResources(this.label4, "label4");
				this.label4.Name = "label4";
				// 
				// percentageLabel
				// 
				resources.ApplyResources(this.percentageLabel, "percentageLabel");
				this.percentageLabel.Name = "percentageLabel";
				// 
				// tableLayoutPanel1
				// 
				resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
				this.tableLayoutPanel1.Controls.Add(this.percentageLabel, 2, 0);
				this.tableLayoutPanel1.Controls.Add(this.progressLabel, 0, 0);
				this.tableLayoutPanel1.Name = "tableLayoutPanel1";
				// 
				// tableLayoutPanel2
				// 
				resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
				this.tableLayoutPanel2.Controls.Add(this.label3, 0, 1);
				this.tableLayoutPanel2.Controls.Add(this.saveProgressBar, 0, 9);
				this.tableLayoutPanel2.Controls.Add(this.label4, 0, 2);
				this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 8);
				this.tableLayoutPanel2.Controls.Add(this.label2, 0, 4);
				this.tableLayoutPanel2.Controls.Add(this.targetFolderTextBox, 0, 6);
				this.tableLayoutPanel2.Controls.Add(this.targetFolderListComboBox, 0, 5);
				this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 10);
				this.tableLayoutPanel2.Name = "tableLayoutPanel2";
				// 
				// tableLayoutPanel3
				// 
				resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
				this.tableLayoutPanel3.Controls.Add(this.cancelButton, 2, 0);
				this.tableLayoutPanel3.Controls.Add(this.startButton, 1, 0);
				this.tableLayoutPanel3.Name = "tableLayoutPanel3";
				// 
				// SaveDialog
				// 
				resources.ApplyResources(this, "$this");
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.ControlBox = false;
				this.Controls.Add(this.tableLayoutPanel2);
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "SaveDialog";
				this.ShowIcon = false;
				this.ShowInTaskbar = false;
				this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
				this.Load += new System.EventHandler(this.SaveDialog_Load);
				this.Shown += new System.EventHandler(this.SaveDialog_Shown);
				this.tableLayoutPanel1.ResumeLayout(false);
				this.tableLayoutPanel1.PerformLayout();
				this.tableLayoutPanel2.ResumeLayout(false);
				this.tableLayoutPanel2.PerformLayout();
				this.tableLayoutPanel3.ResumeLayout(false);
				this.ResumeLayout(false);
				this.PerformLayout();
			}
			#endregion

			/// Get the list of the saving folder of the current user
			private List<string> GetSaveFolderList()
			{
				// Returns null rather than an empty list when Path0 is missing or reading the
				// registry throws, and callers test for null.
				List<string> folderList = null;
				int i;
				string path;
				RegistryUtil regUtil = null;

				try {
					folderList = new List<string>();
					// Registry util
					regUtil = new RegistryUtil(Registry.CurrentUser);
					// Reads Path0, Path1 and so on until the first missing value, so a gap ends
					// the scan: with only Path0 and Path2 present, just Path0 is returned.
					for(i = 0; ; i++) {
						path = regUtil.GetString("Settings\\Device\\HDD", string.Format("Path{0}", i));
						if(path == null) {
							if(i == 0)
								folderList = null;
							break;
						}
						folderList.Add(path);
					}
				}catch(Exception) {
					folderList = null;
				}
				return folderList;
			}
			/// Enable/Disable the cancel button
			private void CancelButtonEnable(bool enable)
			{
				// Marshals the call to the thread that created the button when called from another
				// thread, such as the worker.
				if(InvokeRequired)
					Invoke(new Delegate_CancelButtonEnable(CancelButtonEnable_sub), new object[1] {enable});
				else
					CancelButtonEnable_sub(enable);
			}
			private void CancelButtonEnable_sub(bool enable)
			{
				cancelButton.Enabled = enable;
			}
			private delegate void Delegate_CancelButtonEnable(bool enable);
			/// Delete the partially output file
			unsafe private void DeleteCreatedFiles()
			{
				String2TCHAR outputFilenameTCHAR;
				string mtvFileName;

				outputFilenameTCHAR = null;
				// Without a writer nothing was created, so there is nothing to delete.
				if(contentInfoWriterWrapper == null)
					return;

				// Delete the created file
				Module1.DeleteContElementFile((IContentInfoBase*)*(void**)contentInfoWriterWrapper);
				// Delete the created .mtv file
				mtvFileName = Path.ChangeExtension(outputFileName, ".mtv");
				if (System.IO.File.Exists(mtvFileName)) {
					System.IO.File.Delete(mtvFileName);
				}
				// Delete the created output file
				outputFilenameTCHAR = new String2TCHAR(outputFileName);
				// The using block disposes the native copy of the name once DeleteFile has
				// returned.
				using(outputFilenameTCHAR) {
					Module1.DeleteFile(outputFilenameTCHAR.ToTCHAR());
				}
			}
			/// Get the MPEG2Vender ID from the registry
			unsafe private UInt32 GetMpeg2VenderID()
			{
				// Registry util
				RegistryUtil regUtil = new RegistryUtil(Registry.LocalMachine);
				// Returns 0 when VIDType under Encode\Mp2Enc in the local machine hive can't be
				// read.
				UInt32 MPEG2VendorID = default(UInt32);
				if(regUtil.GetUInt32("Encode\\Mp2Enc", "VIDType", ref MPEG2VendorID)) {
					return MPEG2VendorID;
				} else {
					return 0;
				}
			}
			/// The background method called by background worker to save edited content
			unsafe private void saveBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
			{
				int res;
				ExBackgroundWorker worker = sender as ExBackgroundWorker;

				// SaveFile does the writing on the worker thread. A nonzero result is kept in
				// endState and turned into an exception, so RunWorkerCompleted sees e.Error and
				// takes the failure path.
				res = SaveFile(worker, e);
				if(res != 0) {
					endState = res;
					throw new System.Exception();
				}
				endState = 0;
			}
			/// The method associated with the background worker progress changed event
			private void saveBackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
			{
				// The reported percentage must lie within the bar's Minimum and Maximum, or
				// setting Value throws.
				saveProgressBar.Value = e.ProgressPercentage;
				percentageLabel.Text = string.Format("{0}%", e.ProgressPercentage);
			}
			/// The method performed when the background worker has completed or cancel the operation
			unsafe private void saveBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
			{
				// An exception takes precedence over cancellation, and both paths remove the
				// partial output before the writer is freed below.
				if(e.Error != null) {
					ResTools.ShowErrorMessage0(this, false, "IDS_EDT_ERR_SAVE_FAILED", string.Format("SD{0}", "1073"));
					DeleteCreatedFiles();
				} else if(e.Cancelled) {
					ResTools.ShowInformationMessage0(this, "IDS_EDT_MSG_CANCELED");
					DeleteCreatedFiles();
				} else {
					// With a preset folder the save started without user input, so no success
					// message is shown.
					if(presetOutputFolder == null) {
						ResTools.ShowInformationMessage1(this, "IDS_EDT_FILE_SAVE_OK", Path.GetFileNameWithoutExtension(firstRealFileName));
					}
				}
				// The disposing of CContentInfoWriterWrapper must be after the delete of the created files
				if(contentInfoWriterWrapper != null) {
					Module1.DeleteContentInfoWriter(contentInfoWriterWrapper, 1);
					// Nulling the pointer keeps DeleteCreatedFiles from touching the freed writer.
					contentInfoWriterWrapper = null;
				}
				// The dialog closes after every outcome once the worker has finished.
				Close();
			}

			/// The method associated with the cancel button click event
			unsafe private void cancelButton_Click(object sender, System.EventArgs e)
			{
				DialogResult dialogResult = default(DialogResult);

				// Disabled at once so a second click can't open another confirmation; it is
				// re-enabled only when the user declines.
				cancelButton.Enabled = false;
				// Only a running save needs confirmation; before Start the dialog simply closes.
				if(saveBackgroundWorker.IsBusy) {
					cancelMsgDlg = new CancelMessageDlg();
					if(cancelMsgDlg != null) {
						cancelMsgDlg.StartPosition = FormStartPosition.CenterParent;
						dialogResult = cancelMsgDlg.ShowDialog(this);
					}

					// Answering No keeps the save running and leaves canceled unchanged.
					if(dialogResult == DialogResult.No) {
						cancelMsgDlg.Dispose();
						cancelMsgDlg = null;
						cancelButton.Enabled = true;
						return ;
					}
					// Release
					if(cancelMsgDlg != null) {
						cancelMsgDlg.Dispose();
						cancelMsgDlg = null;
					}
					// CancelAsync only requests cancellation; once the worker stops,
					// RunWorkerCompleted shows the message, deletes files and closes the form.
					saveBackgroundWorker.CancelAsync();
				}
				canceled = true;
				// While the worker is still busy, closing is left to RunWorkerCompleted.
				if(!saveBackgroundWorker.IsBusy) {
					Close();
				}
			}
			/// The method for checking out folder name based on the following rules.
			int CheckSubFolderName(ref string _subFolderName, ref char ngChar)
			{
				char[] includeNGChars = null;
				int i;
				char[] ngIOChars;
				char[] ngCharList;
				char ngChar2;
				char[] invalidCharList;
				char ngIOChar;


				// Returns -1 for a null or empty name, -2 with ngChar set to the first offending
				// character, and 0 otherwise. Because the caller trims the name first, an inner
				// space as in "My Clips" returns -2 with ' ', and "a\b" fails on the backslash.
				includeNGChars = new char[4];
				includeNGChars[0] = Path.AltDirectorySeparatorChar;
				includeNGChars[1] = Path.DirectorySeparatorChar;
				includeNGChars[2] = Path.VolumeSeparatorChar;
				includeNGChars[3] = ' ';

				if(string.IsNullOrEmpty(_subFolderName)) {
					return -1;
				} else {
					//-----Check whether include NG char
					ngCharList = includeNGChars;
					for(i = 0; i < ngCharList.Length; i++) {
						ngChar2 = ngCharList[i];
						if(_subFolderName.IndexOf(ngChar2) >= 0) {
							ngChar = ngChar2;
							return -2;
						}
					}
					// Characters from Path.GetInvalidPathChars are rejected the same way, and the
					// first one found in that list's order is reported.
					ngIOChars = Path.GetInvalidPathChars();
					invalidCharList = ngIOChars;
					for(i = 0; i < invalidCharList.Length; i++) {
						ngIOChar = invalidCharList[i];
						if(_subFolderName.IndexOf(ngIOChar) >= 0) {
							ngChar = ngIOChar;
							return -2;
						}
					}
				}
				return 0;
			}
			/// The method associated with the start button click event
			unsafe private void startButton_Click(object sender, System.EventArgs e)
			{
				char ngChar = default(char);
				string subFolderName = null;

				// A preset folder skips the validation and the folder controls entirely.
				if(presetOutputFolder != null) {
					outputFolder = presetOutputFolder;
				} else {
					// Inputs are locked while validating and re-enabled on any validation error.
					startButton.Enabled = false;
					targetFolderListComboBox.Enabled = false;
					targetFolderTextBox.Enabled = false;
					subFolderName = targetFolderTextBox.Text;
					subFolderName = subFolderName.Trim();
					if(existFolderList) {
						int checkRes;
						checkRes = CheckSubFolderName(ref subFolderName, ref ngChar);
						if(checkRes != 0) {
							if(checkRes == -2) {
								ResTools.ShowErrorMessage1(this, false, "IDS_ERR_INVALID_CHAR_IN_FOLDER_NAME", string.Format("SD{0}", "1246"), ngChar);
							}else if(checkRes == -1) {
								ResTools.ShowErrorMessage0(this, false, "IDS_ERR_FOLDER_NOSELECT", string.Format("SD{0}", "1248"));
							}
							startButton.Enabled = true;
							targetFolderListComboBox.Enabled = true;
							targetFolderTextBox.Enabled = true;
							targetFolderTextBox.Focus();
							return ;
						}
					} else {
						// Without a folder list, the combo box holds the full output path, so no
						// subfolder is appended.
						subFolderName = "";
					}
					// E.g. D:\Video with subfolder Trip gives D:\Video\Trip; an empty subfolder
					// gives D:\Video itself.
					outputFolder = Path.Combine(targetFolderListComboBox.SelectedItem.ToString(), subFolderName);
				}
				//------Check existence folder
				if(!Directory.Exists(outputFolder)) {
					try {
						Directory.CreateDirectory(outputFolder);
					} catch(System.Exception) {
						ResTools.ShowErrorMessage1(this, false, "IDS_ERR_CREATE_FOLDER_FAILED1", string.Format("SD{0}", "1275"), outputFolder);
						endState = -1;
						Close();
						return ;
					}
				}
				// The rest of the save flow continues in the worker's event handlers.
				saveBackgroundWorker.RunWorkerAsync();
			}

			/// Load the resource as the event for initializing the form
			unsafe private void SaveDialog_Load(object sender, System.EventArgs e)
			{
				int[] rowHeights = null;
				Text = ResTools.GetApplicationName();
				// Falls back to a resource title when the application name is empty.
				if(string.IsNullOrEmpty(Text)) {
					Text = ResTools.GetTextResource("IDS_EDT_FILE_SAVE");
				}


				// With a preset folder, the folder rows are removed, the form shrinks by their
				// heights and the start button is hidden, because SaveDialog_Shown starts the save
				// itself.
				if(presetOutputFolder != null) {
					label3.Text = ResTools.GetTextResource("IDS_PRGDLG_TTL");
					//--Remove the output target
					Size tableSize = Size;
					// Each control's row is looked up with GetRow before that control is removed;
					// row 3 holds no control and is subtracted by index.
					rowHeights = tableLayoutPanel2.GetRowHeights();

					tableSize.Height -= rowHeights[3];
					// tableLayoutPanel2.GetRow returns the row index of the specified control.
					tableSize.Height -= rowHeights[tableLayoutPanel2.GetRow(label2)];
					tableLayoutPanel2.Controls.Remove(label2);
					tableSize.Height -= rowHeights[tableLayoutPanel2.GetRow(targetFolderListComboBox)];
					tableLayoutPanel2.Controls.Remove(targetFolderListComboBox);
					tableSize.Height -= rowHeights[tableLayoutPanel2.GetRow(targetFolderTextBox)];
					tableLayoutPanel2.Controls.Remove(targetFolderTextBox);
					Size = tableSize;
					startButton.Visible = false;
				} else {
					label3.Text = ResTools.GetTextResource("IDS_EDT_SAVE_MSG1");
					label2.Text = ResTools.GetTextResource("IDS_EDT_SELECT_FOLDER");
					startButton.Text = ResTools.GetTextResource("IDS_WORD_START");
				}
				label4.Text = ResTools.GetTextResource("IDS_EDT_SAVE_CAUTION");
				progressLabel.Text = ResTools.GetTextResource("IDS_WORD_PROGRESS");
				cancelButton.Text = ResTools.GetTextResource("IDS_WORD_CANCEL");
				Size maxSize;
				maxSize = Size;
				// Minimum/maximum sizes of this form are the same as its current size
				this.MinimumSize = maxSize;
				this.MaximumSize = maxSize;
			}

			/// The method associated with the form shown event
			unsafe private void SaveDialog_Shown(object sender, System.EventArgs e)
			{
				int i;
				string folderpath;
				int foldernameLength;
				string firstFolderName;
				List<string> folderList = null;
				string chosenFolder;
				string realFolderName = null;

				// Get the real file name from the temp file name
				inputRealFileName = Module1.GetRealFileName(firstScene.contentInfoReaderWrapper, 0);

				if(presetOutputFolder != null) {
					// A preset folder starts the save as soon as the form is shown.
					startButton_Click(startButton, new System.EventArgs());
				} else {
					//----Get the folder list of current user
					folderList = GetSaveFolderList();
					// A null list selects the read-only single-folder layout below.
					existFolderList = (folderList != null);
					firstFolderName = System.IO.Path.GetDirectoryName(firstScene.sceneFileName);
					realFolderName = System.IO.Path.GetDirectoryName(inputRealFileName);
					chosenFolder = firstFolderName;

					if(existFolderList) {
						foldernameLength = 0;

						//-----Select input folder to  ComboBox's target output folder
						for(i = 0; i < folderList.Count; i++) {
							folderpath = folderList[i];
							targetFolderListComboBox.Items.Add(folderpath);
							int dire_len;
							dire_len = folderpath.Length;
							if(firstFolderName.StartsWith(folderpath)==true && dire_len > foldernameLength) {
								targetFolderListComboBox.SelectedIndex = i;
								foldernameLength = dire_len;
								chosenFolder = firstFolderName;
							} else if (realFolderName.StartsWith(folderpath)==true && dire_len>foldernameLength) {
								targetFolderListComboBox.SelectedIndex = i;
								foldernameLength = dire_len;
								chosenFolder = realFolderName;
							} else {
								if(i == 0) {
									targetFolderListComboBox.SelectedIndex = 0;//saving-folder
								}
							}
						}
						// Shows only the last folder name of the chosen path. For example,
						// D:\Video\Trip gives the text "Trip".
						targetFolderTextBox.Text = Path.GetFileName(chosenFolder);
					} else {
						// The scene's folder is the only combo entry, so startButton_Click's
						// SelectedItem is the output folder, while the hidden combo box gives its
						// width to the read-only text box.
						targetFolderListComboBox.Items.Add(chosenFolder);
						targetFolderListComboBox.SelectedIndex = 0;
						targetFolderTextBox.Text = "";
						label2.Text = ResTools.GetTextResource("IDS_EDT_OUTPUT_FOLDER");
						targetFolderListComboBox.Visible = false;
						Size newsize = new Size(targetFolderListComboBox.Width, targetFolderTextBox.Height);
						targetFolderTextBox.Size = newsize;
						targetFolderTextBox.Text = chosenFolder;
						targetFolderTextBox.ReadOnly = true;
						startButton.Focus();
					}
				}
			}
			/// <summary>
			/// Not calling the base method means the form's KeyDown and KeyUp events are never
			/// raised.
			/// </summary>
			protected override void OnKeyDown(KeyEventArgs ke)
			{
				ke.Handled = true;
			}
			protected override void OnKeyUp(KeyEventArgs ke)
			{
				ke.Handled = true;
			}
		}
		/// <summary>
		/// Sets the current thread's UI culture to the best-matching subfolder next to the
		/// executing assembly that contains its resources DLL; on any exception the culture is left
		/// unchanged.
		/// </summary>
		public  class SetResourceCulture{
			/// Setting information for application
			public SetResourceCulture()
			{
				CultureInfo folderCultureInfo;
				CultureInfo appCultureInfo;
				int LoopI;
				string assemblyPath;
				int matchedLevel;
				DirectoryInfo di;
				DirectoryInfo[] installedDirectories;
				string currentDir = null;
				int saveMatchedLevel;
				DirectoryInfo[] subDirectories;
				CultureInfo currentUICulture;
				DirectoryInfo currentDirInfo;

				try {
					assemblyPath = Assembly.GetExecutingAssembly().Location;
					currentDir = System.IO.Path.GetDirectoryName(assemblyPath);
					currentDirInfo = new DirectoryInfo(currentDir);
					// E.g. C:\App\Tool.exe gives the resource file name Tool.resources.dll.
					assemblyPath = System.IO.Path.GetFileNameWithoutExtension(assemblyPath);
					assemblyPath = assemblyPath + ".resources.dll";

					currentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
					appCultureInfo = null;
					saveMatchedLevel = -1;

					subDirectories = currentDirInfo.GetDirectories();
					installedDirectories = subDirectories;

					for(LoopI = 0; LoopI < installedDirectories.Length; LoopI++) {
						di = installedDirectories[LoopI];
						if(!File.Exists(Path.Combine(di.FullName, assemblyPath))) {
							continue;
						}

						// A folder name that isn't a culture name makes CultureInfo throw, which
						// ends the whole scan in the catch without changing the culture.
						folderCultureInfo = new CultureInfo(di.Name);
						matchedLevel = CompareCultureInfo(currentUICulture, folderCultureInfo);
						// An exact match (2) stops the scan. Otherwise the first folder at the
						// highest level is kept, and since the level starts at -1 and a different
						// language also gives -1, such a folder is never chosen.
						if(matchedLevel == 2) {
							appCultureInfo = folderCultureInfo;
							break;
						} else {
							if(matchedLevel > saveMatchedLevel) {
								appCultureInfo = folderCultureInfo;
								saveMatchedLevel = matchedLevel;
							}
							continue;
						}
					}
					if(appCultureInfo != null) {
						System.Threading.Thread.CurrentThread.CurrentUICulture = appCultureInfo;
					}
				} catch(System.Exception) {
					// Nothing to do
				}
			}

			/// <summary>
			///     Comparison of the cultureinfo
			/// </summary>
			/// <param name="cultureInfo1"></param>
			/// <param name="cultureInfo2"></param>
			/// <returns> -1  : no match ( primary language name)</returns>
			/// <returns>  1  : matched language : "ja",  "en" , etc.</returns>
			/// <returns>  2  : mached region    : "jpn", "enu", etc.</returns>
			private int CompareCultureInfo(CultureInfo cultureInfo1, CultureInfo cultureInfo2)
			{
				string strCulture1;
				string strCulture2;

				// Returns 1 for the same two-letter language, e.g. en-US against en-GB (ENU versus
				// ENG). Returns 2 when the Windows three-letter names also match, as for en-US
				// against en-US.
				strCulture1 = cultureInfo1.TwoLetterISOLanguageName;
				strCulture2 = cultureInfo2.TwoLetterISOLanguageName;

				// not matched
				if(string.Compare(strCulture1, strCulture2) != 0) {
					return -1;
				} else {
					strCulture1 = cultureInfo1.ThreeLetterWindowsLanguageName;
					strCulture2 = cultureInfo2.ThreeLetterWindowsLanguageName;

					if(string.Compare(strCulture1, strCulture2) == 0) {
						return 2;
					} else {
						return 1;
					}
				}
			}
		}
}
