/*
 * Collects image file paths dropped onto a list and lets the user choose options for resizing,
 * renaming, adding text and rotating, plus an output format and quality. On Start it builds a
 * Valnevex.Imaging.Transform from the checked options only, then passes it to a Transformer along
 * with the file list and an optional destination directory. Each option checkbox enables or
 * disables its matching group box. Drop, Delete and Clear each recompute whether Start is enabled
 * from the list count. The rotation radio buttons redraw a preview by rotating a fresh clone of a
 * kept, unrotated image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Design;
using Valnevex.Utilities.Image;
using Valnevex.Imaging;

namespace ImageWorx
{
	public class ImageWorxForm : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private ListView m_FilesListView;
        private GroupBox m_FilesGroupBox;
        private ColumnHeader m_FileColumnHeader;
        private GroupBox m_ResizeGroupBox;
        private CheckBox m_ResizeCheckBox;
        private Label label2;
        private Label label1;
        private NumericUpDown m_HeightNumericUpDown;
        private NumericUpDown m_WidthNumericUpDown;
        private Button m_StartButton;
        private RadioButton m_AbsoluteSizingRadioButton;
        private RadioButton m_MaintatinAspectRatioRadioButton;
        private GroupBox m_AddTextGroupBox;
        private RadioButton m_BottomLeftRadioButton;
        private RadioButton m_TopLeftRadioButton;
        private CheckBox m_AddTextCheckBox;
        private RadioButton m_BottomRightRadioButton;
        private RadioButton m_TopRightRadioButton;
        private Button m_FontButton;
        private Label label3;
        private TextBox m_AddTextTextBox;
        private Button m_BrowseButton;
        private Label label4;
        private TextBox m_SaveToDirectoryTextBox;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ComboBox m_FileFormatComboBox;
        private Label label5;
        private TrackBar m_QualityTrackBar;
        private Label m_QualityLabel;
        private Label label6;
        private Button m_ClearButton;
        private MenuStrip m_MenuStrip;
        private ToolStripMenuItem m_FileToolStripMenuItem;
        private ToolStripMenuItem m_ExitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem m_AboutImageWorxToolStripMenuItem;
        private Button m_DeleteButton;
        private ToolTip m_DeleteButtonToolTip;
        private Button m_ViewButton;
        private GroupBox m_RenameGroupBox;
        private CheckBox m_RenameCheckBox;
        private Label label7;
        private TextBox m_RenameTextBox;
        private Label label8;
        private NumericUpDown m_StartingSuffixNumericUpDown;
        private GroupBox m_RotateGroupBox;
        private RadioButton m_RotateHalfTurnRadioButton;
        private RadioButton m_RotateAutomaticRadioButton;
        private RadioButton m_RotateRightRadioButton;
        private RadioButton m_RotateLeftRadioButton;
        private CheckBox m_RotateCheckBox;
        private PictureBox m_RotatePictureBox;
        /// <summary>
        /// Unrotated copy of the preview image, cloned once in Setup. Each preview redraw starts
        /// from a clone of this copy, so successive rotations do not pile up on one bitmap.
        /// </summary>
        private Image m_RotateImage;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components, including the tool tip registered in components, are released
			// only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if(components != null)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageWorxForm));
            this.m_FilesListView = new System.Windows.Forms.ListView();
            this.m_FileColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_FilesGroupBox = new System.Windows.Forms.GroupBox();
            this.m_ViewButton = new System.Windows.Forms.Button();
            this.m_DeleteButton = new System.Windows.Forms.Button();
            this.m_ClearButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.m_SaveToDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.m_BrowseButton = new System.Windows.Forms.Button();
            this.m_ResizeGroupBox = new System.Windows.Forms.GroupBox();
            this.m_AbsoluteSizingRadioButton = new System.Windows.Forms.RadioButton();
            this.m_MaintatinAspectRatioRadioButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_HeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_WidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_ResizeCheckBox = new System.Windows.Forms.CheckBox();
            this.m_StartButton = new System.Windows.Forms.Button();
            this.m_AddTextGroupBox = new System.Windows.Forms.GroupBox();
            this.m_FontButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.m_AddTextTextBox = new System.Windows.Forms.TextBox();
            this.m_BottomRightRadioButton = new System.Windows.Forms.RadioButton();
            this.m_TopRightRadioButton = new System.Windows.Forms.RadioButton();
            this.m_BottomLeftRadioButton = new System.Windows.Forms.RadioButton();
            this.m_TopLeftRadioButton = new System.Windows.Forms.RadioButton();
            this.m_AddTextCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_QualityLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_QualityTrackBar = new System.Windows.Forms.TrackBar();
            this.m_FileFormatComboBox = new System.Windows.Forms.ComboBox();
            this.m_MenuStrip = new System.Windows.Forms.MenuStrip();
            this.m_FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_AboutImageWorxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DeleteButtonToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_RenameGroupBox = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.m_StartingSuffixNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.m_RenameTextBox = new System.Windows.Forms.TextBox();
            this.m_RenameCheckBox = new System.Windows.Forms.CheckBox();
            this.m_RotateGroupBox = new System.Windows.Forms.GroupBox();
            this.m_RotatePictureBox = new System.Windows.Forms.PictureBox();
            this.m_RotateHalfTurnRadioButton = new System.Windows.Forms.RadioButton();
            this.m_RotateAutomaticRadioButton = new System.Windows.Forms.RadioButton();
            this.m_RotateRightRadioButton = new System.Windows.Forms.RadioButton();
            this.m_RotateLeftRadioButton = new System.Windows.Forms.RadioButton();
            this.m_RotateCheckBox = new System.Windows.Forms.CheckBox();
            this.m_FilesGroupBox.SuspendLayout();
            this.m_ResizeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_HeightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WidthNumericUpDown)).BeginInit();
            this.m_AddTextGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_QualityTrackBar)).BeginInit();
            this.m_MenuStrip.SuspendLayout();
            this.m_RenameGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_StartingSuffixNumericUpDown)).BeginInit();
            this.m_RotateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RotatePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_FilesListView
            // 
            this.m_FilesListView.AllowDrop = true;
            this.m_FilesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_FilesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_FileColumnHeader});
            this.m_FilesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_FilesListView.Location = new System.Drawing.Point(7, 19);
            this.m_FilesListView.Name = "m_FilesListView";
            this.m_FilesListView.Size = new System.Drawing.Size(234, 321);
            this.m_FilesListView.TabIndex = 0;
            this.m_FilesListView.UseCompatibleStateImageBehavior = false;
            this.m_FilesListView.View = System.Windows.Forms.View.Details;
            this.m_FilesListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_FilesListView_DragEnter);
            this.m_FilesListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_FilesListView_DragDrop);
            this.m_FilesListView.SelectedIndexChanged += new System.EventHandler(this.m_FilesListView_SelectedIndexChanged);
            // 
            // m_FileColumnHeader
            // 
            this.m_FileColumnHeader.Name = "m_FileColumnHeader";
            this.m_FileColumnHeader.Text = "Path";
            this.m_FileColumnHeader.Width = 107;
            // 
            // m_FilesGroupBox
            // 
            this.m_FilesGroupBox.Controls.Add(this.m_ViewButton);
            this.m_FilesGroupBox.Controls.Add(this.m_DeleteButton);
            this.m_FilesGroupBox.Controls.Add(this.m_ClearButton);
            this.m_FilesGroupBox.Controls.Add(this.m_FilesListView);
            this.m_FilesGroupBox.Location = new System.Drawing.Point(6, 33);
            this.m_FilesGroupBox.Name = "m_FilesGroupBox";
            this.m_FilesGroupBox.Size = new System.Drawing.Size(247, 375);
            this.m_FilesGroupBox.TabIndex = 1;
            this.m_FilesGroupBox.TabStop = false;
            this.m_FilesGroupBox.Text = "Files";
            // 
            // m_ViewButton
            // 
            this.m_ViewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ViewButton.Enabled = false;
            this.m_ViewButton.Location = new System.Drawing.Point(8, 346);
            this.m_ViewButton.Name = "m_ViewButton";
            this.m_ViewButton.Size = new System.Drawing.Size(57, 22);
            this.m_ViewButton.TabIndex = 12;
            this.m_ViewButton.Text = "View";
            this.m_ViewButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_ViewButton.Click += new System.EventHandler(this.m_PreviewButton_Click);
            // 
            // m_DeleteButton
            // 
            this.m_DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DeleteButton.Enabled = false;
            this.m_DeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("m_DeleteButton.Image")));
            this.m_DeleteButton.Location = new System.Drawing.Point(166, 346);
            this.m_DeleteButton.Name = "m_DeleteButton";
            this.m_DeleteButton.Size = new System.Drawing.Size(26, 22);
            this.m_DeleteButton.TabIndex = 13;
            this.m_DeleteButton.Click += new System.EventHandler(this.m_DeleteButton_Click);
            // 
            // m_ClearButton
            // 
            this.m_ClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ClearButton.Location = new System.Drawing.Point(198, 346);
            this.m_ClearButton.Name = "m_ClearButton";
            this.m_ClearButton.Size = new System.Drawing.Size(43, 22);
            this.m_ClearButton.TabIndex = 12;
            this.m_ClearButton.Text = "Clear";
            this.m_ClearButton.Click += new System.EventHandler(this.m_ClearButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Save modified files to: ";
            // 
            // m_SaveToDirectoryTextBox
            // 
            this.m_SaveToDirectoryTextBox.Location = new System.Drawing.Point(6, 33);
            this.m_SaveToDirectoryTextBox.Name = "m_SaveToDirectoryTextBox";
            this.m_SaveToDirectoryTextBox.Size = new System.Drawing.Size(173, 20);
            this.m_SaveToDirectoryTextBox.TabIndex = 2;
            // 
            // m_BrowseButton
            // 
            this.m_BrowseButton.Location = new System.Drawing.Point(185, 33);
            this.m_BrowseButton.Name = "m_BrowseButton";
            this.m_BrowseButton.Size = new System.Drawing.Size(54, 22);
            this.m_BrowseButton.TabIndex = 1;
            this.m_BrowseButton.Text = "Browse...";
            this.m_BrowseButton.Click += new System.EventHandler(this.m_BrowseButton_Click);
            // 
            // m_ResizeGroupBox
            // 
            this.m_ResizeGroupBox.Controls.Add(this.m_AbsoluteSizingRadioButton);
            this.m_ResizeGroupBox.Controls.Add(this.m_MaintatinAspectRatioRadioButton);
            this.m_ResizeGroupBox.Controls.Add(this.label2);
            this.m_ResizeGroupBox.Controls.Add(this.label1);
            this.m_ResizeGroupBox.Controls.Add(this.m_HeightNumericUpDown);
            this.m_ResizeGroupBox.Controls.Add(this.m_WidthNumericUpDown);
            this.m_ResizeGroupBox.Location = new System.Drawing.Point(267, 199);
            this.m_ResizeGroupBox.Name = "m_ResizeGroupBox";
            this.m_ResizeGroupBox.Size = new System.Drawing.Size(247, 97);
            this.m_ResizeGroupBox.TabIndex = 2;
            this.m_ResizeGroupBox.TabStop = false;
            // 
            // m_AbsoluteSizingRadioButton
            // 
            this.m_AbsoluteSizingRadioButton.AutoSize = true;
            this.m_AbsoluteSizingRadioButton.Location = new System.Drawing.Point(10, 76);
            this.m_AbsoluteSizingRadioButton.Name = "m_AbsoluteSizingRadioButton";
            this.m_AbsoluteSizingRadioButton.Size = new System.Drawing.Size(97, 17);
            this.m_AbsoluteSizingRadioButton.TabIndex = 6;
            this.m_AbsoluteSizingRadioButton.Text = "Absolute Sizing";
            // 
            // m_MaintatinAspectRatioRadioButton
            // 
            this.m_MaintatinAspectRatioRadioButton.AutoSize = true;
            this.m_MaintatinAspectRatioRadioButton.Checked = true;
            this.m_MaintatinAspectRatioRadioButton.Location = new System.Drawing.Point(10, 58);
            this.m_MaintatinAspectRatioRadioButton.Name = "m_MaintatinAspectRatioRadioButton";
            this.m_MaintatinAspectRatioRadioButton.Size = new System.Drawing.Size(129, 17);
            this.m_MaintatinAspectRatioRadioButton.TabIndex = 5;
            this.m_MaintatinAspectRatioRadioButton.TabStop = true;
            this.m_MaintatinAspectRatioRadioButton.Text = "Maintain Aspect Ratio";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(153, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Height";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(69, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Width";
            // 
            // m_HeightNumericUpDown
            // 
            this.m_HeightNumericUpDown.Location = new System.Drawing.Point(154, 19);
            this.m_HeightNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.m_HeightNumericUpDown.Name = "m_HeightNumericUpDown";
            this.m_HeightNumericUpDown.Size = new System.Drawing.Size(78, 20);
            this.m_HeightNumericUpDown.TabIndex = 2;
            this.m_HeightNumericUpDown.Value = new decimal(new int[] {
            768,
            0,
            0,
            0});
            // 
            // m_WidthNumericUpDown
            // 
            this.m_WidthNumericUpDown.Location = new System.Drawing.Point(70, 19);
            this.m_WidthNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.m_WidthNumericUpDown.Name = "m_WidthNumericUpDown";
            this.m_WidthNumericUpDown.Size = new System.Drawing.Size(78, 20);
            this.m_WidthNumericUpDown.TabIndex = 1;
            this.m_WidthNumericUpDown.Value = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            // 
            // m_ResizeCheckBox
            // 
            this.m_ResizeCheckBox.AutoSize = true;
            this.m_ResizeCheckBox.Checked = true;
            this.m_ResizeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ResizeCheckBox.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.m_ResizeCheckBox.Location = new System.Drawing.Point(283, 198);
            this.m_ResizeCheckBox.Name = "m_ResizeCheckBox";
            this.m_ResizeCheckBox.Size = new System.Drawing.Size(58, 17);
            this.m_ResizeCheckBox.TabIndex = 0;
            this.m_ResizeCheckBox.Text = "Resize";
            this.m_ResizeCheckBox.CheckedChanged += new System.EventHandler(this.m_ResizeCheckBox_CheckedChanged);
            // 
            // m_StartButton
            // 
            this.m_StartButton.Enabled = false;
            this.m_StartButton.Location = new System.Drawing.Point(693, 414);
            this.m_StartButton.Name = "m_StartButton";
            this.m_StartButton.Size = new System.Drawing.Size(75, 24);
            this.m_StartButton.TabIndex = 3;
            this.m_StartButton.Text = "Start";
            this.m_StartButton.Click += new System.EventHandler(this.m_StartButton_Click);
            // 
            // m_AddTextGroupBox
            // 
            this.m_AddTextGroupBox.Controls.Add(this.m_FontButton);
            this.m_AddTextGroupBox.Controls.Add(this.label3);
            this.m_AddTextGroupBox.Controls.Add(this.m_AddTextTextBox);
            this.m_AddTextGroupBox.Controls.Add(this.m_BottomRightRadioButton);
            this.m_AddTextGroupBox.Controls.Add(this.m_TopRightRadioButton);
            this.m_AddTextGroupBox.Controls.Add(this.m_BottomLeftRadioButton);
            this.m_AddTextGroupBox.Controls.Add(this.m_TopLeftRadioButton);
            this.m_AddTextGroupBox.Enabled = false;
            this.m_AddTextGroupBox.Location = new System.Drawing.Point(268, 305);
            this.m_AddTextGroupBox.Name = "m_AddTextGroupBox";
            this.m_AddTextGroupBox.Size = new System.Drawing.Size(247, 103);
            this.m_AddTextGroupBox.TabIndex = 7;
            this.m_AddTextGroupBox.TabStop = false;
            // 
            // m_FontButton
            // 
            this.m_FontButton.Location = new System.Drawing.Point(194, 71);
            this.m_FontButton.Name = "m_FontButton";
            this.m_FontButton.Size = new System.Drawing.Size(43, 22);
            this.m_FontButton.TabIndex = 11;
            this.m_FontButton.Text = "Font...";
            this.m_FontButton.Click += new System.EventHandler(this.m_FontButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Text:";
            // 
            // m_AddTextTextBox
            // 
            this.m_AddTextTextBox.Location = new System.Drawing.Point(37, 72);
            this.m_AddTextTextBox.Name = "m_AddTextTextBox";
            this.m_AddTextTextBox.Size = new System.Drawing.Size(150, 20);
            this.m_AddTextTextBox.TabIndex = 9;
            this.m_AddTextTextBox.Text = "©";
            // 
            // m_BottomRightRadioButton
            // 
            this.m_BottomRightRadioButton.AutoSize = true;
            this.m_BottomRightRadioButton.Location = new System.Drawing.Point(156, 47);
            this.m_BottomRightRadioButton.Name = "m_BottomRightRadioButton";
            this.m_BottomRightRadioButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_BottomRightRadioButton.Size = new System.Drawing.Size(86, 17);
            this.m_BottomRightRadioButton.TabIndex = 8;
            this.m_BottomRightRadioButton.Text = "Bottom Right";
            // 
            // m_TopRightRadioButton
            // 
            this.m_TopRightRadioButton.AutoSize = true;
            this.m_TopRightRadioButton.Location = new System.Drawing.Point(156, 18);
            this.m_TopRightRadioButton.Name = "m_TopRightRadioButton";
            this.m_TopRightRadioButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_TopRightRadioButton.Size = new System.Drawing.Size(72, 17);
            this.m_TopRightRadioButton.TabIndex = 7;
            this.m_TopRightRadioButton.Text = "Top Right";
            // 
            // m_BottomLeftRadioButton
            // 
            this.m_BottomLeftRadioButton.AutoSize = true;
            this.m_BottomLeftRadioButton.Checked = true;
            this.m_BottomLeftRadioButton.Location = new System.Drawing.Point(7, 47);
            this.m_BottomLeftRadioButton.Name = "m_BottomLeftRadioButton";
            this.m_BottomLeftRadioButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.m_BottomLeftRadioButton.Size = new System.Drawing.Size(79, 17);
            this.m_BottomLeftRadioButton.TabIndex = 6;
            this.m_BottomLeftRadioButton.TabStop = true;
            this.m_BottomLeftRadioButton.Text = "Bottom Left";
            // 
            // m_TopLeftRadioButton
            // 
            this.m_TopLeftRadioButton.AutoSize = true;
            this.m_TopLeftRadioButton.Location = new System.Drawing.Point(21, 18);
            this.m_TopLeftRadioButton.Name = "m_TopLeftRadioButton";
            this.m_TopLeftRadioButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.m_TopLeftRadioButton.Size = new System.Drawing.Size(65, 17);
            this.m_TopLeftRadioButton.TabIndex = 5;
            this.m_TopLeftRadioButton.Text = "Top Left";
            // 
            // m_AddTextCheckBox
            // 
            this.m_AddTextCheckBox.AutoSize = true;
            this.m_AddTextCheckBox.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.m_AddTextCheckBox.Location = new System.Drawing.Point(278, 306);
            this.m_AddTextCheckBox.Name = "m_AddTextCheckBox";
            this.m_AddTextCheckBox.Size = new System.Drawing.Size(69, 17);
            this.m_AddTextCheckBox.TabIndex = 0;
            this.m_AddTextCheckBox.Text = "Add Text";
            this.m_AddTextCheckBox.CheckedChanged += new System.EventHandler(this.m_AddTextCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.m_SaveToDirectoryTextBox);
            this.groupBox1.Controls.Add(this.m_BrowseButton);
            this.groupBox1.Location = new System.Drawing.Point(268, 29);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(245, 65);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Destination";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.m_QualityLabel);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.m_QualityTrackBar);
            this.groupBox2.Controls.Add(this.m_FileFormatComboBox);
            this.groupBox2.Location = new System.Drawing.Point(268, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(245, 93);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Settings";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "File Format";
            // 
            // m_QualityLabel
            // 
            this.m_QualityLabel.AutoSize = true;
            this.m_QualityLabel.Location = new System.Drawing.Point(212, 60);
            this.m_QualityLabel.Name = "m_QualityLabel";
            this.m_QualityLabel.Size = new System.Drawing.Size(25, 13);
            this.m_QualityLabel.TabIndex = 3;
            this.m_QualityLabel.Text = "100";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Quality";
            // 
            // m_QualityTrackBar
            // 
            this.m_QualityTrackBar.AutoSize = false;
            this.m_QualityTrackBar.Location = new System.Drawing.Point(52, 55);
            this.m_QualityTrackBar.Maximum = 100;
            this.m_QualityTrackBar.Name = "m_QualityTrackBar";
            this.m_QualityTrackBar.Size = new System.Drawing.Size(161, 22);
            this.m_QualityTrackBar.TabIndex = 1;
            this.m_QualityTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.m_QualityTrackBar.Value = 100;
            this.m_QualityTrackBar.Scroll += new System.EventHandler(this.m_QualityTrackBar_Scroll);
            // 
            // m_FileFormatComboBox
            // 
            this.m_FileFormatComboBox.FormattingEnabled = true;
            this.m_FileFormatComboBox.Location = new System.Drawing.Point(80, 24);
            this.m_FileFormatComboBox.Name = "m_FileFormatComboBox";
            this.m_FileFormatComboBox.Size = new System.Drawing.Size(144, 21);
            this.m_FileFormatComboBox.TabIndex = 0;
            this.m_FileFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.m_FileFormatComboBox_SelectedIndexChanged);
            // 
            // m_MenuStrip
            // 
            this.m_MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.m_MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_MenuStrip.Name = "m_MenuStrip";
            this.m_MenuStrip.Size = new System.Drawing.Size(773, 24);
            this.m_MenuStrip.TabIndex = 10;
            this.m_MenuStrip.Text = "menuStrip1";
            // 
            // m_FileToolStripMenuItem
            // 
            this.m_FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ExitToolStripMenuItem});
            this.m_FileToolStripMenuItem.Name = "m_FileToolStripMenuItem";
            this.m_FileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.m_FileToolStripMenuItem.Text = "&File";
            // 
            // m_ExitToolStripMenuItem
            // 
            this.m_ExitToolStripMenuItem.Name = "m_ExitToolStripMenuItem";
            this.m_ExitToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.m_ExitToolStripMenuItem.Text = "E&xit";
            this.m_ExitToolStripMenuItem.Click += new System.EventHandler(this.m_ExitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_AboutImageWorxToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // m_AboutImageWorxToolStripMenuItem
            // 
            this.m_AboutImageWorxToolStripMenuItem.Name = "m_AboutImageWorxToolStripMenuItem";
            this.m_AboutImageWorxToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.m_AboutImageWorxToolStripMenuItem.Text = "About ImageWorx...";
            this.m_AboutImageWorxToolStripMenuItem.Click += new System.EventHandler(this.m_AboutImageWorxToolStripMenuItem_Click);
            // 
            // m_DeleteButtonToolTip
            // 
            this.m_DeleteButtonToolTip.ToolTipTitle = "Deletes the selected items in the Files list. ";
            // 
            // m_RenameGroupBox
            // 
            this.m_RenameGroupBox.Controls.Add(this.label8);
            this.m_RenameGroupBox.Controls.Add(this.m_StartingSuffixNumericUpDown);
            this.m_RenameGroupBox.Controls.Add(this.label7);
            this.m_RenameGroupBox.Controls.Add(this.m_RenameTextBox);
            this.m_RenameGroupBox.Enabled = false;
            this.m_RenameGroupBox.Location = new System.Drawing.Point(521, 29);
            this.m_RenameGroupBox.Name = "m_RenameGroupBox";
            this.m_RenameGroupBox.Size = new System.Drawing.Size(245, 92);
            this.m_RenameGroupBox.TabIndex = 9;
            this.m_RenameGroupBox.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Starting suffix:";
            // 
            // m_StartingSuffixNumericUpDown
            // 
            this.m_StartingSuffixNumericUpDown.Location = new System.Drawing.Point(87, 62);
            this.m_StartingSuffixNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.m_StartingSuffixNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_StartingSuffixNumericUpDown.Name = "m_StartingSuffixNumericUpDown";
            this.m_StartingSuffixNumericUpDown.Size = new System.Drawing.Size(66, 20);
            this.m_StartingSuffixNumericUpDown.TabIndex = 4;
            this.m_StartingSuffixNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Rename files to:";
            // 
            // m_RenameTextBox
            // 
            this.m_RenameTextBox.Location = new System.Drawing.Point(6, 34);
            this.m_RenameTextBox.Name = "m_RenameTextBox";
            this.m_RenameTextBox.Size = new System.Drawing.Size(233, 20);
            this.m_RenameTextBox.TabIndex = 2;
            // 
            // m_RenameCheckBox
            // 
            this.m_RenameCheckBox.AutoSize = true;
            this.m_RenameCheckBox.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.m_RenameCheckBox.Location = new System.Drawing.Point(530, 26);
            this.m_RenameCheckBox.Name = "m_RenameCheckBox";
            this.m_RenameCheckBox.Size = new System.Drawing.Size(66, 17);
            this.m_RenameCheckBox.TabIndex = 11;
            this.m_RenameCheckBox.Text = "Rename";
            this.m_RenameCheckBox.CheckedChanged += new System.EventHandler(this.m_RenameCheckBox_CheckedChanged);
            // 
            // m_RotateGroupBox
            // 
            this.m_RotateGroupBox.Controls.Add(this.m_RotatePictureBox);
            this.m_RotateGroupBox.Controls.Add(this.m_RotateHalfTurnRadioButton);
            this.m_RotateGroupBox.Controls.Add(this.m_RotateAutomaticRadioButton);
            this.m_RotateGroupBox.Controls.Add(this.m_RotateRightRadioButton);
            this.m_RotateGroupBox.Controls.Add(this.m_RotateLeftRadioButton);
            this.m_RotateGroupBox.Enabled = false;
            this.m_RotateGroupBox.Location = new System.Drawing.Point(522, 127);
            this.m_RotateGroupBox.Name = "m_RotateGroupBox";
            this.m_RotateGroupBox.Size = new System.Drawing.Size(245, 127);
            this.m_RotateGroupBox.TabIndex = 10;
            this.m_RotateGroupBox.TabStop = false;
            // 
            // m_RotatePictureBox
            // 
            this.m_RotatePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_RotatePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_RotatePictureBox.Image")));
            this.m_RotatePictureBox.Location = new System.Drawing.Point(134, 16);
            this.m_RotatePictureBox.Name = "m_RotatePictureBox";
            this.m_RotatePictureBox.Size = new System.Drawing.Size(100, 100);
            this.m_RotatePictureBox.TabIndex = 17;
            this.m_RotatePictureBox.TabStop = false;
            // 
            // m_RotateHalfTurnRadioButton
            // 
            this.m_RotateHalfTurnRadioButton.AutoSize = true;
            this.m_RotateHalfTurnRadioButton.Location = new System.Drawing.Point(10, 76);
            this.m_RotateHalfTurnRadioButton.Name = "m_RotateHalfTurnRadioButton";
            this.m_RotateHalfTurnRadioButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_RotateHalfTurnRadioButton.Size = new System.Drawing.Size(69, 17);
            this.m_RotateHalfTurnRadioButton.TabIndex = 16;
            this.m_RotateHalfTurnRadioButton.Text = "Half Turn";
            this.m_RotateHalfTurnRadioButton.CheckedChanged += new System.EventHandler(this.RotateButton_CheckedChanged);
            // 
            // m_RotateAutomaticRadioButton
            // 
            this.m_RotateAutomaticRadioButton.AutoSize = true;
            this.m_RotateAutomaticRadioButton.Location = new System.Drawing.Point(10, 103);
            this.m_RotateAutomaticRadioButton.Name = "m_RotateAutomaticRadioButton";
            this.m_RotateAutomaticRadioButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_RotateAutomaticRadioButton.Size = new System.Drawing.Size(72, 17);
            this.m_RotateAutomaticRadioButton.TabIndex = 15;
            this.m_RotateAutomaticRadioButton.Text = "Automatic";
            this.m_RotateAutomaticRadioButton.CheckedChanged += new System.EventHandler(this.RotateButton_CheckedChanged);
            // 
            // m_RotateRightRadioButton
            // 
            this.m_RotateRightRadioButton.AutoSize = true;
            this.m_RotateRightRadioButton.Location = new System.Drawing.Point(10, 49);
            this.m_RotateRightRadioButton.Name = "m_RotateRightRadioButton";
            this.m_RotateRightRadioButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_RotateRightRadioButton.Size = new System.Drawing.Size(50, 17);
            this.m_RotateRightRadioButton.TabIndex = 14;
            this.m_RotateRightRadioButton.Text = "Right";
            this.m_RotateRightRadioButton.CheckedChanged += new System.EventHandler(this.RotateButton_CheckedChanged);
            // 
            // m_RotateLeftRadioButton
            // 
            this.m_RotateLeftRadioButton.AutoSize = true;
            this.m_RotateLeftRadioButton.Checked = true;
            this.m_RotateLeftRadioButton.Location = new System.Drawing.Point(10, 22);
            this.m_RotateLeftRadioButton.Name = "m_RotateLeftRadioButton";
            this.m_RotateLeftRadioButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_RotateLeftRadioButton.Size = new System.Drawing.Size(43, 17);
            this.m_RotateLeftRadioButton.TabIndex = 13;
            this.m_RotateLeftRadioButton.TabStop = true;
            this.m_RotateLeftRadioButton.Text = "Left";
            this.m_RotateLeftRadioButton.CheckedChanged += new System.EventHandler(this.RotateButton_CheckedChanged);
            // 
            // m_RotateCheckBox
            // 
            this.m_RotateCheckBox.AutoSize = true;
            this.m_RotateCheckBox.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.m_RotateCheckBox.Location = new System.Drawing.Point(534, 124);
            this.m_RotateCheckBox.Name = "m_RotateCheckBox";
            this.m_RotateCheckBox.Size = new System.Drawing.Size(58, 17);
            this.m_RotateCheckBox.TabIndex = 12;
            this.m_RotateCheckBox.Text = "Rotate";
            this.m_RotateCheckBox.CheckedChanged += new System.EventHandler(this.m_RotateCheckBox_CheckedChanged);
            // 
            // ImageWorxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.ClientSize = new System.Drawing.Size(773, 443);
            this.Controls.Add(this.m_RotateCheckBox);
            this.Controls.Add(this.m_RotateGroupBox);
            this.Controls.Add(this.m_RenameCheckBox);
            this.Controls.Add(this.m_RenameGroupBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_AddTextCheckBox);
            this.Controls.Add(this.m_ResizeCheckBox);
            this.Controls.Add(this.m_AddTextGroupBox);
            this.Controls.Add(this.m_StartButton);
            this.Controls.Add(this.m_ResizeGroupBox);
            this.Controls.Add(this.m_FilesGroupBox);
            this.Controls.Add(this.m_MenuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.m_MenuStrip;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageWorxForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ImageWorx";
            this.m_FilesGroupBox.ResumeLayout(false);
            this.m_ResizeGroupBox.ResumeLayout(false);
            this.m_ResizeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_HeightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WidthNumericUpDown)).EndInit();
            this.m_AddTextGroupBox.ResumeLayout(false);
            this.m_AddTextGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_QualityTrackBar)).EndInit();
            this.m_MenuStrip.ResumeLayout(false);
            this.m_MenuStrip.PerformLayout();
            this.m_RenameGroupBox.ResumeLayout(false);
            this.m_RenameGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_StartingSuffixNumericUpDown)).EndInit();
            this.m_RotateGroupBox.ResumeLayout(false);
            this.m_RotateGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_RotatePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        public ImageWorxForm()
        {
            // InitializeComponent must run first, because Setup reads controls it creates: the
            // format combo and the preview picture box.
            InitializeComponent();
            Setup();
        }
        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void Setup()
        {
            // Each item carries its ImageFormat as Tag, which Start and the format handler cast
            // back. Setting SelectedIndex to 0 raises SelectedIndexChanged, so the quality slider
            // starts enabled for Jpeg.
            m_FileFormatComboBox.Items.Add(new ImageWorx.ComboBoxItem("Jpeg", System.Drawing.Imaging.ImageFormat.Jpeg));
            m_FileFormatComboBox.Items.Add(new ImageWorx.ComboBoxItem("Gif", System.Drawing.Imaging.ImageFormat.Gif));
            m_FileFormatComboBox.Items.Add(new ImageWorx.ComboBoxItem("Emf", System.Drawing.Imaging.ImageFormat.Emf));
            m_FileFormatComboBox.Items.Add(new ImageWorx.ComboBoxItem("Exif", System.Drawing.Imaging.ImageFormat.Exif));
            m_FileFormatComboBox.Items.Add(new ImageWorx.ComboBoxItem("Png", System.Drawing.Imaging.ImageFormat.Png));
            m_FileFormatComboBox.Items.Add(new ImageWorx.ComboBoxItem("Tiff", System.Drawing.Imaging.ImageFormat.Tiff));
            m_FileFormatComboBox.Items.Add(new ImageWorx.ComboBoxItem("Wmf", System.Drawing.Imaging.ImageFormat.Wmf));
            m_FileFormatComboBox.Items.Add(new ImageWorx.ComboBoxItem("Bmp", System.Drawing.Imaging.ImageFormat.Bmp));
            m_FileFormatComboBox.SelectedIndex = 0;

            // The handler ignores its sender and arguments, so passing nulls is enough to draw the
            // first preview. Left is checked by default, so the preview opens rotated a quarter
            // turn left.
            m_RotateImage = (Image)m_RotatePictureBox.Image.Clone();
            RotateButton_CheckedChanged(null, null);
        }
        #region group box
        private void m_FilesListView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Only file drops get an effect; anything else leaves Effect as None, so the drop is
            // refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }
        }
        private void m_FilesListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string file in files)
            {
                // Paths that IsSupported rejects are skipped without a message. Duplicates are not
                // checked, so dropping one file twice lists it twice.
                if (Valnevex.Imaging.Utilities.IsSupported(file))
                {
                    m_FilesListView.Items.Add(file);
                }
            }
            // A width of -2 asks the ListView to size the column automatically.
            m_FilesListView.Columns[0].Width = -2;
            m_StartButton.Enabled = m_FilesListView.Items.Count > 0;
        }
        #endregion

        #region Option handlers
        private void m_StartButton_Click(object sender, System.EventArgs e)
        {
            List<string> filesToTransform = new List<string>();
            Valnevex.Imaging.Transform imageTransform = new Valnevex.Imaging.Transform();
            // An unchecked option leaves its Transform property unset. For example, with only
            // Rotate checked and Right selected, just Rotate = 90 is assigned, besides the format
            // and quality set below.
            if (m_ResizeCheckBox.Checked)
            {
                imageTransform.Size = new Size((int)m_WidthNumericUpDown.Value, (int)m_HeightNumericUpDown.Value);
                imageTransform.SizeMode = m_MaintatinAspectRatioRadioButton.Checked ? Valnevex.Imaging.Transform.Resize.MaintainAspectRatio : Valnevex.Imaging.Transform.Resize.AbsoluteSizing;
            }
            if (m_RenameCheckBox.Checked)
            {
                imageTransform.Rename = m_RenameTextBox.Text;
                imageTransform.StartingSuffix = (int)m_StartingSuffixNumericUpDown.Value;
            }
            if (m_AddTextCheckBox.Checked)
            {
                imageTransform.Text = m_AddTextTextBox.Text;
                // Tag holds a Font only after the font dialog returned OK; otherwise the cast
                // gives null and Arial 10 is used.
                imageTransform.Font = (Font)m_FontButton.Tag;
                if (imageTransform.Font == null)
                {
                    imageTransform.Font = new System.Drawing.Font("Arial", 10);
                }
                // Bottom Left is checked by default, so one of these branches normally assigns
                // TextLocation.
                if (m_TopLeftRadioButton.Checked)
                {
                    imageTransform.TextLocation = Valnevex.Imaging.Transform.Location.Top_Left;
                }
                else if (m_BottomLeftRadioButton.Checked)
                {
                    imageTransform.TextLocation = Valnevex.Imaging.Transform.Location.Bottom_Left;
                }
                else if (m_BottomRightRadioButton.Checked)
                {
                    imageTransform.TextLocation = Valnevex.Imaging.Transform.Location.Bottom_Right;
                }
                else if (m_TopRightRadioButton.Checked)
                {
                    imageTransform.TextLocation = Valnevex.Imaging.Transform.Location.Top_Right;
                }

            }
            if (m_RotateCheckBox.Checked)
            {
                // Left maps to -90 and Right to 90, matching the preview's 270 and 90 degree
                // flips. Automatic sets nothing, so Rotate keeps whatever value Transform starts
                // with.
                if (m_RotateLeftRadioButton.Checked)
                {
                    imageTransform.Rotate = -90;
                }
                else if (m_RotateRightRadioButton.Checked)
                {
                    imageTransform.Rotate = 90;
                }
                else if (m_RotateHalfTurnRadioButton.Checked)
                {
                    imageTransform.Rotate = 180;
                }
            }
            foreach (ListViewItem listViewItem in m_FilesListView.Items)
            {
                filesToTransform.Add(listViewItem.Text);
            }
            // An empty box passes a null destination to Transformer. Non-empty text that is not an
            // existing directory stops here, before anything is handed to Transformer.
            string destinationDirectory = null;
            if (m_SaveToDirectoryTextBox.Text.Length > 0)
            {
                if (!System.IO.Directory.Exists(m_SaveToDirectoryTextBox.Text))
                {
                    MessageBox.Show("The Save image to directory: must be a valid directory.");
                    return;
                }
                destinationDirectory = m_SaveToDirectoryTextBox.Text;
            }
            imageTransform.Format = (System.Drawing.Imaging.ImageFormat)((ComboBoxItem)m_FileFormatComboBox.SelectedItem).Tag;
            // Quality is passed for every format, even when the slider is disabled for non-Jpeg
            // choices; its range is 0 to 100.
            imageTransform.Quality = m_QualityTrackBar.Value;
            Valnevex.Utilities.Image.Transformer t = new Valnevex.Utilities.Image.Transformer(destinationDirectory, filesToTransform, imageTransform);
            t.Start();
        }

        private void m_FontButton_Click(object sender, System.EventArgs e)
        {
            FontDialog fd = new FontDialog();
            if (DialogResult.OK == fd.ShowDialog())
            {
                // The chosen font is kept in the button's Tag for Start to read, and is shown in
                // the text box as a preview. Cancel keeps any earlier choice.
                m_FontButton.Tag = fd.Font;
                m_AddTextTextBox.Font = fd.Font;
            }
            fd.Dispose();
        }

        private void m_ResizeCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            m_ResizeGroupBox.Enabled = m_ResizeCheckBox.Checked;
        }

        private void m_AddTextCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            m_AddTextGroupBox.Enabled = m_AddTextCheckBox.Checked;
        }

        private void m_BrowseButton_Click(object sender, System.EventArgs e)
        {
            Valnevex.Utilities.FolderBrowser fb = new Valnevex.Utilities.FolderBrowser();
            // The chosen path only fills the text box; Start checks later that it exists.
            fb.OnlyFilesystem = true;
            if (DialogResult.OK == fb.ShowDialog(this))
            {
                m_SaveToDirectoryTextBox.Text = fb.DirectoryPath;
            }
            fb.Dispose();
            fb = null;
        }
        #endregion

        private void m_FileFormatComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBoxItem item = (ComboBoxItem)m_FileFormatComboBox.SelectedItem;
            // Only Jpeg enables the quality slider; every other format disables it.
            if ((System.Drawing.Imaging.ImageFormat)item.Tag == System.Drawing.Imaging.ImageFormat.Jpeg)
            {
                m_QualityTrackBar.Enabled = true;
                return;
            }
            m_QualityTrackBar.Enabled = false;
        }

        private void m_QualityTrackBar_Scroll(object sender, System.EventArgs e)
        {
            // The label mirrors the slider; both start at 100 from the designer.
            m_QualityLabel.Text = m_QualityTrackBar.Value.ToString();
        }

        private void m_ClearButton_Click(object sender, System.EventArgs e)
        {
            m_FilesListView.Items.Clear();
            // Start stays enabled only while the list has at least one file.
            m_StartButton.Enabled = m_FilesListView.Items.Count > 0;
        }

        private void m_AboutImageWorxToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog();
        }

        private void m_DeleteButton_Click(object sender, System.EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = m_FilesListView.SelectedItems;
            foreach (ListViewItem item in items)
            {
                // The Delete button is enabled only while something is selected, so this loop has
                // at least one item to remove.
                m_FilesListView.Items.Remove(item); 
            }
            m_StartButton.Enabled = m_FilesListView.Items.Count > 0;
        }

        private void m_FilesListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // View and Delete both need at least one selected item.
            m_DeleteButton.Enabled = !(m_FilesListView.SelectedItems.Count == 0);
            m_ViewButton.Enabled = !(m_FilesListView.SelectedItems.Count == 0);
        }

        private void m_ExitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        private void m_PreviewButton_Click(object sender, System.EventArgs e)
        {
            // View shows only the first selected file. Image.FromFile keeps the file open until
            // the image is disposed, so both usings release the file and the form once the dialog
            // closes.
            string file = m_FilesListView.SelectedItems[0].Text;
            using (Image imagePreview = Image.FromFile(file))
            using (ViewForm vf = new ViewForm(imagePreview))
            {
                vf.ShowDialog();
            }
        }

        private void m_RenameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_RenameGroupBox.Enabled = m_RenameCheckBox.Checked;
        }

        private void RotateButton_CheckedChanged(object sender, EventArgs e)
        {
            // The new clone is assigned before the old image is disposed, so the picture box never
            // holds a disposed image. Every redraw rotates a fresh copy rather than the currently
            // shown one.
            Image previous = m_RotatePictureBox.Image;
            m_RotatePictureBox.Image = (Image)m_RotateImage.Clone();
            // CheckedChanged fires for the button being cleared as well as the one being set, so
            // this runs twice per switch; both runs end with the same preview.
            previous.Dispose();
            m_RotatePictureBox.Visible = true;
            if (m_RotateLeftRadioButton.Checked)
            {
                m_RotatePictureBox.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                return;
            }
            else if (m_RotateRightRadioButton.Checked)
            {
                m_RotatePictureBox.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                return;
            }
            else if (m_RotateHalfTurnRadioButton.Checked)
            {
                m_RotatePictureBox.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                return;
            }
            else
            {
                // Automatic has no fixed angle to show, so the preview is hidden.
                m_RotatePictureBox.Visible = false;
                return;
            }
        }

        private void m_RotateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only the group box is toggled; Start reads m_RotateCheckBox itself to decide whether
            // to rotate.
            m_RotateGroupBox.Enabled = m_RotateCheckBox.Checked;
        }
    }
}
