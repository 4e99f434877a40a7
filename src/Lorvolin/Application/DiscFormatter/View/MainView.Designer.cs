namespace Lorvolin.Application.DiscFormatter.View
{
    partial class MainView
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this._btnUpdate = new System.Windows.Forms.Button();
            this._btnStart = new System.Windows.Forms.Button();
            this._btnExit = new System.Windows.Forms.Button();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._groupOption = new System.Windows.Forms.GroupBox();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._radioQuickFormat = new System.Windows.Forms.RadioButton();
            this._radioFullFormat = new System.Windows.Forms.RadioButton();
            this._labelDrive = new System.Windows.Forms.Label();
            this._cmbDrive = new System.Windows.Forms.ComboBox();
            this._labelDiscInfo = new System.Windows.Forms.Label();
            this._txtDiscInfo = new System.Windows.Forms.TextBox();
            this._labelFormatType = new System.Windows.Forms.Label();
            this._cmbFormatType = new System.Windows.Forms.ComboBox();
            this._labelElapseTime = new System.Windows.Forms.Label();
            this._panelMain = new System.Windows.Forms.Panel();
            this._groupOption.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this._panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnUpdate
            // 
            this._btnUpdate.Location = new System.Drawing.Point(9, 304);
            this._btnUpdate.Name = "_btnUpdate";
            this._btnUpdate.Size = new System.Drawing.Size(88, 38);
            this._btnUpdate.TabIndex = 11;
            this._btnUpdate.Text = "情報更新";
            this._btnUpdate.UseVisualStyleBackColor = true;
            this._btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // _btnStart
            // 
            this._btnStart.Location = new System.Drawing.Point(116, 304);
            this._btnStart.Name = "_btnStart";
            this._btnStart.Size = new System.Drawing.Size(88, 38);
            this._btnStart.TabIndex = 12;
            this._btnStart.Text = "開始";
            this._btnStart.UseVisualStyleBackColor = true;
            this._btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // _btnExit
            // 
            this._btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnExit.Location = new System.Drawing.Point(222, 304);
            this._btnExit.Name = "_btnExit";
            this._btnExit.Size = new System.Drawing.Size(88, 38);
            this._btnExit.TabIndex = 13;
            this._btnExit.Text = "閉じる";
            this._btnExit.UseVisualStyleBackColor = true;
            this._btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // _progressBar
            // 
            this._progressBar.Location = new System.Drawing.Point(9, 268);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(301, 23);
            this._progressBar.Step = 1;
            this._progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this._progressBar.TabIndex = 10;
            // 
            // _groupOption
            // 
            this._groupOption.Controls.Add(this._tableLayoutPanel);
            this._groupOption.Location = new System.Drawing.Point(9, 173);
            this._groupOption.Name = "_groupOption";
            this._groupOption.Size = new System.Drawing.Size(301, 64);
            this._groupOption.TabIndex = 8;
            this._groupOption.TabStop = false;
            this._groupOption.Text = "オプション";
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.ColumnCount = 2;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.7128F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.2872F));
            this._tableLayoutPanel.Controls.Add(this._radioQuickFormat, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._radioFullFormat, 1, 0);
            this._tableLayoutPanel.Location = new System.Drawing.Point(17, 18);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 1;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(269, 31);
            this._tableLayoutPanel.TabIndex = 14;
            // 
            // _radioQuickFormat
            // 
            this._radioQuickFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._radioQuickFormat.AutoSize = true;
            this._radioQuickFormat.Checked = true;
            this._radioQuickFormat.Location = new System.Drawing.Point(27, 3);
            this._radioQuickFormat.Name = "_radioQuickFormat";
            this._radioQuickFormat.Size = new System.Drawing.Size(71, 25);
            this._radioQuickFormat.TabIndex = 6;
            this._radioQuickFormat.TabStop = true;
            this._radioQuickFormat.Text = "簡易消去";
            this._radioQuickFormat.UseVisualStyleBackColor = true;
            this._radioQuickFormat.CheckedChanged += new System.EventHandler(this.radioQuickFormat_CheckedChanged);
            // 
            // _radioFullFormat
            // 
            this._radioFullFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this._radioFullFormat.AutoSize = true;
            this._radioFullFormat.Location = new System.Drawing.Point(161, 3);
            this._radioFullFormat.Name = "_radioFullFormat";
            this._radioFullFormat.Size = new System.Drawing.Size(71, 25);
            this._radioFullFormat.TabIndex = 7;
            this._radioFullFormat.Text = "完全消去";
            this._radioFullFormat.UseVisualStyleBackColor = true;
            this._radioFullFormat.CheckedChanged += new System.EventHandler(this.radioFullFormat_CheckedChanged);
            // 
            // _labelDrive
            // 
            this._labelDrive.AutoSize = true;
            this._labelDrive.Location = new System.Drawing.Point(7, 8);
            this._labelDrive.Name = "_labelDrive";
            this._labelDrive.Size = new System.Drawing.Size(40, 12);
            this._labelDrive.TabIndex = 0;
            this._labelDrive.Text = "ドライブ";
            // 
            // _cmbDrive
            // 
            this._cmbDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbDrive.FormattingEnabled = true;
            this._cmbDrive.Location = new System.Drawing.Point(9, 23);
            this._cmbDrive.Name = "_cmbDrive";
            this._cmbDrive.Size = new System.Drawing.Size(301, 20);
            this._cmbDrive.TabIndex = 1;
            this._cmbDrive.SelectedIndexChanged += new System.EventHandler(this.cmbDrive_SelectedIndexChanged);
            // 
            // _labelDiscInfo
            // 
            this._labelDiscInfo.AutoSize = true;
            this._labelDiscInfo.Location = new System.Drawing.Point(7, 62);
            this._labelDiscInfo.Name = "_labelDiscInfo";
            this._labelDiscInfo.Size = new System.Drawing.Size(63, 12);
            this._labelDiscInfo.TabIndex = 2;
            this._labelDiscInfo.Text = "ディスク情報";
            // 
            // _txtDiscInfo
            // 
            this._txtDiscInfo.Location = new System.Drawing.Point(9, 77);
            this._txtDiscInfo.Name = "_txtDiscInfo";
            this._txtDiscInfo.ReadOnly = true;
            this._txtDiscInfo.Size = new System.Drawing.Size(301, 19);
            this._txtDiscInfo.TabIndex = 3;
            this._txtDiscInfo.TabStop = false;
            // 
            // _labelFormatType
            // 
            this._labelFormatType.AutoSize = true;
            this._labelFormatType.Location = new System.Drawing.Point(7, 116);
            this._labelFormatType.Name = "_labelFormatType";
            this._labelFormatType.Size = new System.Drawing.Size(65, 12);
            this._labelFormatType.TabIndex = 4;
            this._labelFormatType.Text = "初期化種別";
            // 
            // _cmbFormatType
            // 
            this._cmbFormatType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbFormatType.FormattingEnabled = true;
            this._cmbFormatType.Location = new System.Drawing.Point(9, 131);
            this._cmbFormatType.Name = "_cmbFormatType";
            this._cmbFormatType.Size = new System.Drawing.Size(301, 20);
            this._cmbFormatType.TabIndex = 5;
            this._cmbFormatType.SelectedIndexChanged += new System.EventHandler(this.cmbFormatType_SelectedIndexChanged);
            // 
            // _labelElapseTime
            // 
            this._labelElapseTime.AutoSize = true;
            this._labelElapseTime.Location = new System.Drawing.Point(265, 253);
            this._labelElapseTime.Name = "_labelElapseTime";
            this._labelElapseTime.Size = new System.Drawing.Size(45, 12);
            this._labelElapseTime.TabIndex = 9;
            this._labelElapseTime.Text = "00:00:00";
            this._labelElapseTime.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // _panelMain
            // 
            this._panelMain.AutoSize = true;
            this._panelMain.Controls.Add(this._cmbDrive);
            this._panelMain.Controls.Add(this._labelElapseTime);
            this._panelMain.Controls.Add(this._btnUpdate);
            this._panelMain.Controls.Add(this._cmbFormatType);
            this._panelMain.Controls.Add(this._btnStart);
            this._panelMain.Controls.Add(this._labelFormatType);
            this._panelMain.Controls.Add(this._btnExit);
            this._panelMain.Controls.Add(this._txtDiscInfo);
            this._panelMain.Controls.Add(this._progressBar);
            this._panelMain.Controls.Add(this._labelDiscInfo);
            this._panelMain.Controls.Add(this._groupOption);
            this._panelMain.Controls.Add(this._labelDrive);
            this._panelMain.Location = new System.Drawing.Point(10, 10);
            this._panelMain.Name = "_panelMain";
            this._panelMain.Size = new System.Drawing.Size(319, 354);
            this._panelMain.TabIndex = 14;
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(342, 365);
            this.ControlBox = false;
            this.Controls.Add(this._panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ディスク初期化ツール";
            this.Load += new System.EventHandler(this.MainView_Load);
            this._groupOption.ResumeLayout(false);
            this._groupOption.PerformLayout();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._panelMain.ResumeLayout(false);
            this._panelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button _btnUpdate;
        private System.Windows.Forms.Button _btnStart;
        private System.Windows.Forms.Button _btnExit;
        private System.Windows.Forms.ProgressBar _progressBar;
        private System.Windows.Forms.GroupBox _groupOption;
        private System.Windows.Forms.RadioButton _radioQuickFormat;
        private System.Windows.Forms.Label _labelDrive;
        private System.Windows.Forms.ComboBox _cmbDrive;
        private System.Windows.Forms.Label _labelDiscInfo;
        private System.Windows.Forms.TextBox _txtDiscInfo;
        private System.Windows.Forms.Label _labelFormatType;
        private System.Windows.Forms.ComboBox _cmbFormatType;
        private System.Windows.Forms.Label _labelElapseTime;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.RadioButton _radioFullFormat;
        private System.Windows.Forms.Panel _panelMain;
    }
}
