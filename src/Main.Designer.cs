namespace EvlaRix
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.buttonLaunchGame = new System.Windows.Forms.Button();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.pageControls = new System.Windows.Forms.TabPage();
            this.buttonUnmapControl = new System.Windows.Forms.Button();
            this.buttonResetToDefault = new System.Windows.Forms.Button();
            this.toolStripApplyPreset = new System.Windows.Forms.ToolStrip();
            this.splitButtonApplyPreset = new System.Windows.Forms.ToolStripSplitButton();
            this.menuItemPresetWASD = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPresetArrow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPresetXboxLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPresetXboxRight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPresetJoystick = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonAssignControlMapping = new System.Windows.Forms.Button();
            this.labelPressButtonOrMoveAnalogStick = new System.Windows.Forms.Label();
            this.ControlTypeList = new System.Windows.Forms.ComboBox();
            this.ControlView = new System.Windows.Forms.ListView();
            this.controlsControl = new System.Windows.Forms.ColumnHeader();
            this.controlsButtonMapping = new System.Windows.Forms.ColumnHeader();
            this.pageAudio = new System.Windows.Forms.TabPage();
            this.audioSoftwareAudio = new System.Windows.Forms.RadioButton();
            this.audioHardwareAccelerated = new System.Windows.Forms.RadioButton();
            this.pageGraphics = new System.Windows.Forms.TabPage();
            this.graphicsFullScreen = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelCurrentGraphicsSettingsHeader = new System.Windows.Forms.Label();
            this.labelCurrentGraphicsSettings = new System.Windows.Forms.Label();
            this.AdapterList = new System.Windows.Forms.ComboBox();
            this.graphicsAllAspectRatios = new System.Windows.Forms.CheckBox();
            this.DisplayModeView = new System.Windows.Forms.ListView();
            this.graphicsWidth = new System.Windows.Forms.ColumnHeader();
            this.graphicsHeight = new System.Windows.Forms.ColumnHeader();
            this.graphicsRefreshRate = new System.Windows.Forms.ColumnHeader();
            this.graphicsAllRefreshRates = new System.Windows.Forms.CheckBox();
            this.graphicsFullScreenOLD = new System.Windows.Forms.RadioButton();
            this.graphicsWindowedOLD = new System.Windows.Forms.RadioButton();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.pageLanguage = new System.Windows.Forms.TabPage();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.LanguageList = new System.Windows.Forms.ComboBox();
            this.buttonApplyChanges = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.pageControls.SuspendLayout();
            this.toolStripApplyPreset.SuspendLayout();
            this.pageAudio.SuspendLayout();
            this.pageGraphics.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.pageLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonLaunchGame
            // 
            resources.ApplyResources(this.buttonLaunchGame, "buttonLaunchGame");
            this.buttonLaunchGame.Name = "buttonLaunchGame";
            this.buttonLaunchGame.UseVisualStyleBackColor = true;
            this.buttonLaunchGame.Click += new System.EventHandler(this.LaunchGame_Click);
            // 
            // pictureBoxLogo
            // 
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            // 
            // pageControls
            // 
            this.pageControls.BackColor = System.Drawing.Color.Silver;
            this.pageControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pageControls.Controls.Add(this.buttonUnmapControl);
            this.pageControls.Controls.Add(this.buttonResetToDefault);
            this.pageControls.Controls.Add(this.toolStripApplyPreset);
            this.pageControls.Controls.Add(this.buttonAssignControlMapping);
            this.pageControls.Controls.Add(this.labelPressButtonOrMoveAnalogStick);
            this.pageControls.Controls.Add(this.ControlTypeList);
            this.pageControls.Controls.Add(this.ControlView);
            resources.ApplyResources(this.pageControls, "pageControls");
            this.pageControls.Name = "pageControls";
            this.pageControls.UseVisualStyleBackColor = true;
            // 
            // buttonUnmapControl
            // 
            resources.ApplyResources(this.buttonUnmapControl, "buttonUnmapControl");
            this.buttonUnmapControl.Name = "buttonUnmapControl";
            this.buttonUnmapControl.UseVisualStyleBackColor = true;
            this.buttonUnmapControl.Click += new System.EventHandler(this.buttonUnmapControl_Click);
            // 
            // buttonResetToDefault
            // 
            resources.ApplyResources(this.buttonResetToDefault, "buttonResetToDefault");
            this.buttonResetToDefault.Name = "buttonResetToDefault";
            this.buttonResetToDefault.UseVisualStyleBackColor = true;
            this.buttonResetToDefault.Click += new System.EventHandler(this.buttonResetToDefault_Click);
            // 
            // toolStripApplyPreset
            // 
            resources.ApplyResources(this.toolStripApplyPreset, "toolStripApplyPreset");
            this.toolStripApplyPreset.BackColor = System.Drawing.SystemColors.Window;
            this.toolStripApplyPreset.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripApplyPreset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.splitButtonApplyPreset});
            this.toolStripApplyPreset.Name = "toolStripApplyPreset";
            this.toolStripApplyPreset.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripApplyPreset.ShowItemToolTips = false;
            // 
            // splitButtonApplyPreset
            // 
            this.splitButtonApplyPreset.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.splitButtonApplyPreset.AutoToolTip = false;
            this.splitButtonApplyPreset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPresetWASD,
            this.menuItemPresetArrow,
            this.menuItemPresetXboxLeft,
            this.menuItemPresetXboxRight,
            this.menuItemPresetJoystick});
            resources.ApplyResources(this.splitButtonApplyPreset, "splitButtonApplyPreset");
            this.splitButtonApplyPreset.Name = "splitButtonApplyPreset";
            this.splitButtonApplyPreset.ButtonClick += new System.EventHandler(this.splitButtonApplyPreset_ButtonClick);
            this.splitButtonApplyPreset.DropDownOpening += new System.EventHandler(this.splitButtonApplyPreset_DropDownOpening);
            // 
            // menuItemPresetWASD
            // 
            this.menuItemPresetWASD.Name = "menuItemPresetWASD";
            resources.ApplyResources(this.menuItemPresetWASD, "menuItemPresetWASD");
            this.menuItemPresetWASD.Click += new System.EventHandler(this.menuItemPresetWASD_Click);
            // 
            // menuItemPresetArrow
            // 
            this.menuItemPresetArrow.Name = "menuItemPresetArrow";
            resources.ApplyResources(this.menuItemPresetArrow, "menuItemPresetArrow");
            this.menuItemPresetArrow.Click += new System.EventHandler(this.menuItemPresetArrow_Click);
            // 
            // menuItemPresetXboxLeft
            // 
            this.menuItemPresetXboxLeft.Name = "menuItemPresetXboxLeft";
            resources.ApplyResources(this.menuItemPresetXboxLeft, "menuItemPresetXboxLeft");
            this.menuItemPresetXboxLeft.Click += new System.EventHandler(this.menuItemPresetXboxLeft_Click);
            // 
            // menuItemPresetXboxRight
            // 
            this.menuItemPresetXboxRight.Name = "menuItemPresetXboxRight";
            resources.ApplyResources(this.menuItemPresetXboxRight, "menuItemPresetXboxRight");
            this.menuItemPresetXboxRight.Click += new System.EventHandler(this.menuItemPresetXboxRight_Click);
            // 
            // menuItemPresetJoystick
            // 
            this.menuItemPresetJoystick.Name = "menuItemPresetJoystick";
            resources.ApplyResources(this.menuItemPresetJoystick, "menuItemPresetJoystick");
            this.menuItemPresetJoystick.Click += new System.EventHandler(this.menuItemPresetJoystick_Click);
            // 
            // buttonAssignControlMapping
            // 
            resources.ApplyResources(this.buttonAssignControlMapping, "buttonAssignControlMapping");
            this.buttonAssignControlMapping.Name = "buttonAssignControlMapping";
            this.buttonAssignControlMapping.UseVisualStyleBackColor = true;
            this.buttonAssignControlMapping.Click += new System.EventHandler(this.AssignMapping_Click);
            // 
            // labelPressButtonOrMoveAnalogStick
            // 
            resources.ApplyResources(this.labelPressButtonOrMoveAnalogStick, "labelPressButtonOrMoveAnalogStick");
            this.labelPressButtonOrMoveAnalogStick.BackColor = System.Drawing.Color.Transparent;
            this.labelPressButtonOrMoveAnalogStick.Name = "labelPressButtonOrMoveAnalogStick";
            // 
            // ControlTypeList
            // 
            this.ControlTypeList.AllowDrop = true;
            resources.ApplyResources(this.ControlTypeList, "ControlTypeList");
            this.ControlTypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ControlTypeList.FormattingEnabled = true;
            this.ControlTypeList.Items.AddRange(new object[] {
            resources.GetString("ControlTypeList.Items"),
            resources.GetString("ControlTypeList.Items1")});
            this.ControlTypeList.Name = "ControlTypeList";
            this.ControlTypeList.SelectedIndexChanged += new System.EventHandler(this.ControlTypeList_SelectedIndexChanged);
            // 
            // ControlView
            // 
            resources.ApplyResources(this.ControlView, "ControlView");
            this.ControlView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.controlsControl,
            this.controlsButtonMapping});
            this.ControlView.FullRowSelect = true;
            this.ControlView.GridLines = true;
            this.ControlView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ControlView.HideSelection = false;
            this.ControlView.MultiSelect = false;
            this.ControlView.Name = "ControlView";
            this.ControlView.UseCompatibleStateImageBehavior = false;
            this.ControlView.View = System.Windows.Forms.View.Details;
            this.ControlView.SelectedIndexChanged += new System.EventHandler(this.ControlView_SelectedIndexChanged);
            // 
            // controlsControl
            // 
            resources.ApplyResources(this.controlsControl, "controlsControl");
            // 
            // controlsButtonMapping
            // 
            resources.ApplyResources(this.controlsButtonMapping, "controlsButtonMapping");
            // 
            // pageAudio
            // 
            this.pageAudio.BackColor = System.Drawing.Color.Silver;
            this.pageAudio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pageAudio.Controls.Add(this.audioSoftwareAudio);
            this.pageAudio.Controls.Add(this.audioHardwareAccelerated);
            resources.ApplyResources(this.pageAudio, "pageAudio");
            this.pageAudio.Name = "pageAudio";
            this.pageAudio.UseVisualStyleBackColor = true;
            // 
            // audioSoftwareAudio
            // 
            this.audioSoftwareAudio.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.audioSoftwareAudio, "audioSoftwareAudio");
            this.audioSoftwareAudio.Name = "audioSoftwareAudio";
            this.audioSoftwareAudio.UseVisualStyleBackColor = false;
            this.audioSoftwareAudio.CheckedChanged += new System.EventHandler(this.AudioSoftware_CheckedChanged);
            // 
            // audioHardwareAccelerated
            // 
            this.audioHardwareAccelerated.BackColor = System.Drawing.Color.Transparent;
            this.audioHardwareAccelerated.Checked = true;
            resources.ApplyResources(this.audioHardwareAccelerated, "audioHardwareAccelerated");
            this.audioHardwareAccelerated.Name = "audioHardwareAccelerated";
            this.audioHardwareAccelerated.TabStop = true;
            this.audioHardwareAccelerated.UseVisualStyleBackColor = false;
            this.audioHardwareAccelerated.CheckedChanged += new System.EventHandler(this.AudioHardware_CheckedChanged);
            // 
            // pageGraphics
            // 
            this.pageGraphics.BackColor = System.Drawing.Color.Silver;
            this.pageGraphics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pageGraphics.Controls.Add(this.graphicsFullScreen);
            this.pageGraphics.Controls.Add(this.panel1);
            this.pageGraphics.Controls.Add(this.AdapterList);
            this.pageGraphics.Controls.Add(this.graphicsAllAspectRatios);
            this.pageGraphics.Controls.Add(this.DisplayModeView);
            resources.ApplyResources(this.pageGraphics, "pageGraphics");
            this.pageGraphics.Name = "pageGraphics";
            this.pageGraphics.UseVisualStyleBackColor = true;
            // 
            // graphicsFullScreen
            // 
            resources.ApplyResources(this.graphicsFullScreen, "graphicsFullScreen");
            this.graphicsFullScreen.BackColor = System.Drawing.Color.Transparent;
            this.graphicsFullScreen.Name = "graphicsFullScreen";
            this.graphicsFullScreen.UseVisualStyleBackColor = false;
            this.graphicsFullScreen.CheckedChanged += new System.EventHandler(this.graphicsFullScreen_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelCurrentGraphicsSettingsHeader);
            this.panel1.Controls.Add(this.labelCurrentGraphicsSettings);
            this.panel1.Name = "panel1";
            // 
            // labelCurrentGraphicsSettingsHeader
            // 
            resources.ApplyResources(this.labelCurrentGraphicsSettingsHeader, "labelCurrentGraphicsSettingsHeader");
            this.labelCurrentGraphicsSettingsHeader.BackColor = System.Drawing.Color.LightGray;
            this.labelCurrentGraphicsSettingsHeader.Name = "labelCurrentGraphicsSettingsHeader";
            // 
            // labelCurrentGraphicsSettings
            // 
            this.labelCurrentGraphicsSettings.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.labelCurrentGraphicsSettings, "labelCurrentGraphicsSettings");
            this.labelCurrentGraphicsSettings.Name = "labelCurrentGraphicsSettings";
            // 
            // AdapterList
            // 
            resources.ApplyResources(this.AdapterList, "AdapterList");
            this.AdapterList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AdapterList.FormattingEnabled = true;
            this.AdapterList.Name = "AdapterList";
            this.AdapterList.SelectedIndexChanged += new System.EventHandler(this.AdapterList_SelectedIndexChanged);
            // 
            // graphicsAllAspectRatios
            // 
            resources.ApplyResources(this.graphicsAllAspectRatios, "graphicsAllAspectRatios");
            this.graphicsAllAspectRatios.BackColor = System.Drawing.Color.Transparent;
            this.graphicsAllAspectRatios.Name = "graphicsAllAspectRatios";
            this.graphicsAllAspectRatios.UseVisualStyleBackColor = false;
            this.graphicsAllAspectRatios.CheckedChanged += new System.EventHandler(this.AspectRatio_CheckedChanged);
            // 
            // DisplayModeView
            // 
            resources.ApplyResources(this.DisplayModeView, "DisplayModeView");
            this.DisplayModeView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.graphicsWidth,
            this.graphicsHeight,
            this.graphicsRefreshRate});
            this.DisplayModeView.FullRowSelect = true;
            this.DisplayModeView.GridLines = true;
            this.DisplayModeView.HideSelection = false;
            this.DisplayModeView.MultiSelect = false;
            this.DisplayModeView.Name = "DisplayModeView";
            this.DisplayModeView.UseCompatibleStateImageBehavior = false;
            this.DisplayModeView.View = System.Windows.Forms.View.Details;
            this.DisplayModeView.SelectedIndexChanged += new System.EventHandler(this.DisplayModeView_SelectedIndexChanged);
            // 
            // graphicsWidth
            // 
            resources.ApplyResources(this.graphicsWidth, "graphicsWidth");
            // 
            // graphicsHeight
            // 
            resources.ApplyResources(this.graphicsHeight, "graphicsHeight");
            // 
            // graphicsRefreshRate
            // 
            resources.ApplyResources(this.graphicsRefreshRate, "graphicsRefreshRate");
            // 
            // graphicsAllRefreshRates
            // 
            resources.ApplyResources(this.graphicsAllRefreshRates, "graphicsAllRefreshRates");
            this.graphicsAllRefreshRates.BackColor = System.Drawing.Color.Transparent;
            this.graphicsAllRefreshRates.Name = "graphicsAllRefreshRates";
            this.graphicsAllRefreshRates.UseVisualStyleBackColor = false;
            this.graphicsAllRefreshRates.CheckedChanged += new System.EventHandler(this.RefreshRate_CheckedChanged);
            // 
            // graphicsFullScreenOLD
            // 
            resources.ApplyResources(this.graphicsFullScreenOLD, "graphicsFullScreenOLD");
            this.graphicsFullScreenOLD.BackColor = System.Drawing.Color.Transparent;
            this.graphicsFullScreenOLD.Checked = true;
            this.graphicsFullScreenOLD.Name = "graphicsFullScreenOLD";
            this.graphicsFullScreenOLD.TabStop = true;
            this.graphicsFullScreenOLD.UseVisualStyleBackColor = false;
            this.graphicsFullScreenOLD.CheckedChanged += new System.EventHandler(this.FSButton_CheckedChanged);
            // 
            // graphicsWindowedOLD
            // 
            resources.ApplyResources(this.graphicsWindowedOLD, "graphicsWindowedOLD");
            this.graphicsWindowedOLD.BackColor = System.Drawing.Color.Transparent;
            this.graphicsWindowedOLD.Name = "graphicsWindowedOLD";
            this.graphicsWindowedOLD.UseVisualStyleBackColor = false;
            this.graphicsWindowedOLD.CheckedChanged += new System.EventHandler(this.WindowButton_CheckedChanged);
            // 
            // tabControlMain
            // 
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Controls.Add(this.pageGraphics);
            this.tabControlMain.Controls.Add(this.pageAudio);
            this.tabControlMain.Controls.Add(this.pageControls);
            this.tabControlMain.Controls.Add(this.pageLanguage);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            // 
            // pageLanguage
            // 
            this.pageLanguage.Controls.Add(this.labelLanguage);
            this.pageLanguage.Controls.Add(this.LanguageList);
            resources.ApplyResources(this.pageLanguage, "pageLanguage");
            this.pageLanguage.Name = "pageLanguage";
            this.pageLanguage.UseVisualStyleBackColor = true;
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Name = "labelLanguage";
            // 
            // LanguageList
            // 
            this.LanguageList.AllowDrop = true;
            resources.ApplyResources(this.LanguageList, "LanguageList");
            this.LanguageList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LanguageList.FormattingEnabled = true;
            this.LanguageList.Items.AddRange(new object[] {
            resources.GetString("LanguageList.Items"),
            resources.GetString("LanguageList.Items1"),
            resources.GetString("LanguageList.Items2"),
            resources.GetString("LanguageList.Items3"),
            resources.GetString("LanguageList.Items4")});
            this.LanguageList.Name = "LanguageList";
            this.LanguageList.SelectedIndexChanged += new System.EventHandler(this.LanguageList_SelectedIndexChanged);
            // 
            // buttonApplyChanges
            // 
            resources.ApplyResources(this.buttonApplyChanges, "buttonApplyChanges");
            this.buttonApplyChanges.Name = "buttonApplyChanges";
            this.buttonApplyChanges.UseVisualStyleBackColor = true;
            this.buttonApplyChanges.Click += new System.EventHandler(this.ApplyChanges_Click);
            // 
            // Main
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.buttonLaunchGame);
            this.Controls.Add(this.buttonApplyChanges);
            this.Controls.Add(this.graphicsFullScreenOLD);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.graphicsAllRefreshRates);
            this.Controls.Add(this.graphicsWindowedOLD);
            this.KeyPreview = true;
            this.Name = "Main";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.Main_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.pageControls.ResumeLayout(false);
            this.pageControls.PerformLayout();
            this.toolStripApplyPreset.ResumeLayout(false);
            this.toolStripApplyPreset.PerformLayout();
            this.pageAudio.ResumeLayout(false);
            this.pageGraphics.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.pageLanguage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonLaunchGame;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.TabPage pageControls;
        private System.Windows.Forms.ComboBox ControlTypeList;
        private System.Windows.Forms.ListView ControlView;
        private System.Windows.Forms.ColumnHeader controlsControl;
        private System.Windows.Forms.ColumnHeader controlsButtonMapping;
        private System.Windows.Forms.TabPage pageAudio;
        private System.Windows.Forms.RadioButton audioSoftwareAudio;
        private System.Windows.Forms.RadioButton audioHardwareAccelerated;
        private System.Windows.Forms.TabPage pageGraphics;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.ListView DisplayModeView;
        private System.Windows.Forms.ColumnHeader graphicsWidth;
        private System.Windows.Forms.Button buttonApplyChanges;
        private System.Windows.Forms.ColumnHeader graphicsHeight;
        private System.Windows.Forms.CheckBox graphicsAllAspectRatios;
        private System.Windows.Forms.CheckBox graphicsAllRefreshRates;
        private System.Windows.Forms.ColumnHeader graphicsRefreshRate;
        private System.Windows.Forms.ComboBox AdapterList;
        private System.Windows.Forms.Label labelPressButtonOrMoveAnalogStick;
        private System.Windows.Forms.Button buttonAssignControlMapping;
        private System.Windows.Forms.RadioButton graphicsFullScreenOLD;
        private System.Windows.Forms.RadioButton graphicsWindowedOLD;
        private System.Windows.Forms.TabPage pageLanguage;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox LanguageList;
        private System.Windows.Forms.Label labelCurrentGraphicsSettings;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelCurrentGraphicsSettingsHeader;
        private System.Windows.Forms.CheckBox graphicsFullScreen;
        private System.Windows.Forms.ToolStrip toolStripApplyPreset;
        private System.Windows.Forms.ToolStripSplitButton splitButtonApplyPreset;
        private System.Windows.Forms.ToolStripMenuItem menuItemPresetWASD;
        private System.Windows.Forms.ToolStripMenuItem menuItemPresetArrow;
        private System.Windows.Forms.ToolStripMenuItem menuItemPresetXboxLeft;
        private System.Windows.Forms.ToolStripMenuItem menuItemPresetXboxRight;
        private System.Windows.Forms.ToolStripMenuItem menuItemPresetJoystick;
        private System.Windows.Forms.Button buttonUnmapControl;
        private System.Windows.Forms.Button buttonResetToDefault;
    }
}
