using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GPlot
{
	public partial class GPlotMainForm
	{
		private System.ComponentModel.IContainer components;

		public void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPlotMainForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newWorkplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.changeWorkspaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.newProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.openGraphicFileTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.globalOptionsTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editCurrentProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.simulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.StopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.projectCommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.availableProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.graphicsTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lineGraphTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.simpleGraphGraphTsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.simpleGraphSinglePlotGraphTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.simpleGraphAveragePlotGraphTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.stratGraphGraphTsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.stratGraphSinglePlotGraphTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.stratGraphAveragePlotGraphTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.histogramTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.distributionHistTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.averageHistTsItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.visualAddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SVSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SVSSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SVSStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.QGIStoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.QGISsetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.QGISstartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.extansionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.manageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.runToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.lbLog = new System.Windows.Forms.ListBox();
			this.projectNameLbl = new System.Windows.Forms.Label();
			this.projectNameLbl2 = new System.Windows.Forms.Label();
			this.workplaceLbl = new System.Windows.Forms.Label();
			this.workplacePathLbl = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.SuspendLayout();
			//
			// menuStrip1
			//
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileTsItem,
			this.editToolStripMenuItem,
			this.simulationToolStripMenuItem,
			this.viewToolStripMenuItem1,
			this.graphicsTsItem,
			this.visualAddToolStripMenuItem,
			this.QGIStoolStripMenuItem,
			this.extansionToolStripMenuItem,
			this.windowToolStripMenuItem,
			this.aboutToolStripMenuItem,
			this.helpToolStripMenuItem1});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.ShowItemToolTips = true;
			this.menuStrip1.Size = new System.Drawing.Size(830, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			//
			// fileTsItem
			//
			this.fileTsItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newWorkplaceToolStripMenuItem,
			this.changeWorkspaceToolStripMenuItem,
			this.toolStripSeparator3,
			this.newProjectToolStripMenuItem,
			this.openProjectToolStripMenuItem,
			this.toolStripSeparator4,
			this.openGraphicFileTsItem,
			this.globalOptionsTsItem,
			this.exitTsItem});
			this.fileTsItem.Name = "fileTsItem";
			this.fileTsItem.Size = new System.Drawing.Size(37, 20);
			this.fileTsItem.Text = "&File";
			//
			// newWorkplaceToolStripMenuItem
			//
			this.newWorkplaceToolStripMenuItem.Name = "newWorkplaceToolStripMenuItem";
			this.newWorkplaceToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.newWorkplaceToolStripMenuItem.Text = "New workplace...";
			this.newWorkplaceToolStripMenuItem.Click += new System.EventHandler(this.newWorkplaceToolStripMenuItem_Click);
			//
			// changeWorkspaceToolStripMenuItem
			//
			this.changeWorkspaceToolStripMenuItem.Name = "changeWorkspaceToolStripMenuItem";
			this.changeWorkspaceToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.changeWorkspaceToolStripMenuItem.Text = "Change workspace...";
			this.changeWorkspaceToolStripMenuItem.Click += new System.EventHandler(this.changeWorkspaceToolStripMenuItem_Click);
			//
			// toolStripSeparator3
			//
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(180, 6);
			//
			// newProjectToolStripMenuItem
			//
			this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
			this.newProjectToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.newProjectToolStripMenuItem.Text = "New project...";
			this.newProjectToolStripMenuItem.Click += new System.EventHandler(this.newProjectToolStripMenuItem_Click);
			//
			// openProjectToolStripMenuItem
			//
			this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
			this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.openProjectToolStripMenuItem.Text = "Open project...";
			this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
			//
			// toolStripSeparator4
			//
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(180, 6);
			//
			// openGraphicFileTsItem
			//
			this.openGraphicFileTsItem.Name = "openGraphicFileTsItem";
			this.openGraphicFileTsItem.Size = new System.Drawing.Size(183, 22);
			this.openGraphicFileTsItem.Text = "Open Graphic &File...";
			this.openGraphicFileTsItem.Click += new System.EventHandler(this.openGraphicFileTsItem_Click);
			//
			// globalOptionsTsItem
			//
			this.globalOptionsTsItem.Name = "globalOptionsTsItem";
			this.globalOptionsTsItem.Size = new System.Drawing.Size(183, 22);
			this.globalOptionsTsItem.Text = "&Languages";
			this.globalOptionsTsItem.Click += new System.EventHandler(this.globalOptionsTsItem_Click);
			//
			// exitTsItem
			//
			this.exitTsItem.Name = "exitTsItem";
			this.exitTsItem.Size = new System.Drawing.Size(183, 22);
			this.exitTsItem.Text = "E&xit";
			this.exitTsItem.Click += new System.EventHandler(this.exitTsItem_Click);
			//
			// editToolStripMenuItem
			//
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.editCurrentProjectToolStripMenuItem});
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
			this.editToolStripMenuItem.Text = "Edit";
			//
			// editCurrentProjectToolStripMenuItem
			//
			this.editCurrentProjectToolStripMenuItem.Name = "editCurrentProjectToolStripMenuItem";
			this.editCurrentProjectToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
			this.editCurrentProjectToolStripMenuItem.Text = "Edit current project";
			this.editCurrentProjectToolStripMenuItem.Enabled = false;
			this.editCurrentProjectToolStripMenuItem.Click += new System.EventHandler(this.editCurrentProjectToolStripMenuItem_Click);
			//
			// simulationToolStripMenuItem
			//
			this.simulationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.startToolStripMenuItem,
			this.StopToolStripMenuItem});
			this.simulationToolStripMenuItem.Name = "simulationToolStripMenuItem";
			this.simulationToolStripMenuItem.Size = new System.Drawing.Size(76, 20);
			this.simulationToolStripMenuItem.Text = "&Simulation";
			//
			// startToolStripMenuItem
			//
			this.startToolStripMenuItem.Enabled = false;
			this.startToolStripMenuItem.Name = "startToolStripMenuItem";
			this.startToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.startToolStripMenuItem.Text = "&Run simulation";
			this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
			//
			// StopToolStripMenuItem
			//
			this.StopToolStripMenuItem.Enabled = false;
			this.StopToolStripMenuItem.Name = "StopToolStripMenuItem";
			this.StopToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.StopToolStripMenuItem.Text = "S&top simulation";
			this.StopToolStripMenuItem.Click += new System.EventHandler(this.StopToolStripMenuItem_Click);
			//
			// viewToolStripMenuItem1
			//
			this.viewToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.projectCommentToolStripMenuItem,
			this.availableProjectToolStripMenuItem});
			this.viewToolStripMenuItem1.Name = "viewToolStripMenuItem1";
			this.viewToolStripMenuItem1.Size = new System.Drawing.Size(44, 20);
			this.viewToolStripMenuItem1.Text = "View";
			//
			// projectCommentToolStripMenuItem
			//
			this.projectCommentToolStripMenuItem.Name = "projectCommentToolStripMenuItem";
			this.projectCommentToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.projectCommentToolStripMenuItem.Text = "Project comments... ";
			this.projectCommentToolStripMenuItem.Click += new System.EventHandler(this.viewCommentsToolStripMenuItem_Click);
			//
			// availableProjectToolStripMenuItem
			//
			this.availableProjectToolStripMenuItem.Name = "availableProjectToolStripMenuItem";
			this.availableProjectToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.availableProjectToolStripMenuItem.Text = "Available project...";
			this.availableProjectToolStripMenuItem.Click += new System.EventHandler(this.availableProjectToolStripMenuItem_Click);
			//
			// graphicsTsItem
			//
			this.graphicsTsItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lineGraphTsItem,
			this.histogramTsItem,
			this.toolStripSeparator2});
			this.graphicsTsItem.Name = "graphicsTsItem";
			this.graphicsTsItem.Size = new System.Drawing.Size(56, 20);
			this.graphicsTsItem.Text = "&Graphs";
			this.graphicsTsItem.ToolTipText = "Create graph from output file";
			//
			// lineGraphTsItem
			//
			this.lineGraphTsItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.simpleGraphGraphTsMenuItem,
			this.stratGraphGraphTsMenuItem});
			this.lineGraphTsItem.Name = "lineGraphTsItem";
			this.lineGraphTsItem.Size = new System.Drawing.Size(130, 22);
			this.lineGraphTsItem.Text = "&Line graph";
			//
			// simpleGraphGraphTsMenuItem
			//
			this.simpleGraphGraphTsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.simpleGraphSinglePlotGraphTsItem,
			this.simpleGraphAveragePlotGraphTsItem});
			this.simpleGraphGraphTsMenuItem.Name = "simpleGraphGraphTsMenuItem";
			this.simpleGraphGraphTsMenuItem.Size = new System.Drawing.Size(155, 22);
			this.simpleGraphGraphTsMenuItem.Text = "&Simple graph";
			//
			// simpleGraphSinglePlotGraphTsItem
			//
			this.simpleGraphSinglePlotGraphTsItem.Name = "simpleGraphSinglePlotGraphTsItem";
			this.simpleGraphSinglePlotGraphTsItem.Size = new System.Drawing.Size(186, 22);
			this.simpleGraphSinglePlotGraphTsItem.Text = "&Single result graph";
			this.simpleGraphSinglePlotGraphTsItem.Click += new System.EventHandler(this.simpleGraphSinglePlotGraphTsItem_Click);
			//
			// simpleGraphAveragePlotGraphTsItem
			//
			this.simpleGraphAveragePlotGraphTsItem.Name = "simpleGraphAveragePlotGraphTsItem";
			this.simpleGraphAveragePlotGraphTsItem.Size = new System.Drawing.Size(186, 22);
			this.simpleGraphAveragePlotGraphTsItem.Text = "&Average result graph ";
			this.simpleGraphAveragePlotGraphTsItem.Click += new System.EventHandler(this.simpleGraphAveragePlotGraphTsItem_Click);
			//
			// stratGraphGraphTsMenuItem
			//
			this.stratGraphGraphTsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.stratGraphSinglePlotGraphTsItem,
			this.stratGraphAveragePlotGraphTsItem});
			this.stratGraphGraphTsMenuItem.Name = "stratGraphGraphTsMenuItem";
			this.stratGraphGraphTsMenuItem.Size = new System.Drawing.Size(155, 22);
			this.stratGraphGraphTsMenuItem.Text = "&Stratified graph";
			//
			// stratGraphSinglePlotGraphTsItem
			//
			this.stratGraphSinglePlotGraphTsItem.Name = "stratGraphSinglePlotGraphTsItem";
			this.stratGraphSinglePlotGraphTsItem.Size = new System.Drawing.Size(187, 22);
			this.stratGraphSinglePlotGraphTsItem.Text = "&Single result graph";
			this.stratGraphSinglePlotGraphTsItem.Click += new System.EventHandler(this.stratGraphSinglePlotGraphTsItem_Click);
			//
			// stratGraphAveragePlotGraphTsItem
			//
			this.stratGraphAveragePlotGraphTsItem.Name = "stratGraphAveragePlotGraphTsItem";
			this.stratGraphAveragePlotGraphTsItem.Size = new System.Drawing.Size(187, 22);
			this.stratGraphAveragePlotGraphTsItem.Text = "&Average result Graph ";
			this.stratGraphAveragePlotGraphTsItem.Click += new System.EventHandler(this.stratGraphAveragePlotGraphTsItem_Click);
			//
			// histogramTsItem
			//
			this.histogramTsItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.distributionHistTsItem,
			this.averageHistTsItem});
			this.histogramTsItem.Name = "histogramTsItem";
			this.histogramTsItem.Size = new System.Drawing.Size(130, 22);
			this.histogramTsItem.Text = "&Histogram";
			//
			// distributionHistTsItem
			//
			this.distributionHistTsItem.Name = "distributionHistTsItem";
			this.distributionHistTsItem.Size = new System.Drawing.Size(202, 22);
			this.distributionHistTsItem.Text = "&Distribution histogram...";
			this.distributionHistTsItem.Click += new System.EventHandler(this.distributionHistTsItem_Click);
			//
			// averageHistTsItem
			//
			this.averageHistTsItem.Name = "averageHistTsItem";
			this.averageHistTsItem.Size = new System.Drawing.Size(202, 22);
			this.averageHistTsItem.Text = "&Average histogram...";
			this.averageHistTsItem.Click += new System.EventHandler(this.averageHistTsItem_Click);
			//
			// toolStripSeparator2
			//
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(127, 6);
			//
			// visualAddToolStripMenuItem
			//
			this.visualAddToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.SVSToolStripMenuItem});
			this.visualAddToolStripMenuItem.Name = "visualAddToolStripMenuItem";
			this.visualAddToolStripMenuItem.Size = new System.Drawing.Size(97, 20);
			this.visualAddToolStripMenuItem.Text = "Visual add-ons";
			//
			// SVSToolStripMenuItem
			//
			this.SVSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.SVSSetupToolStripMenuItem,
			this.SVSStartToolStripMenuItem});
			this.SVSToolStripMenuItem.Name = "SVSToolStripMenuItem";
			this.SVSToolStripMenuItem.Size = new System.Drawing.Size(93, 22);
			this.SVSToolStripMenuItem.Text = "SVS";
			//
			// SVSSetupToolStripMenuItem
			//
			this.SVSSetupToolStripMenuItem.Name = "SVSSetupToolStripMenuItem";
			this.SVSSetupToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
			this.SVSSetupToolStripMenuItem.Text = "Setup...";
			this.SVSSetupToolStripMenuItem.Click += new System.EventHandler(this.SVSSetupToolStripMenuItem_Click);
			//
			// SVSStartToolStripMenuItem
			//
			this.SVSStartToolStripMenuItem.Name = "SVSStartToolStripMenuItem";
			this.SVSStartToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
			this.SVSStartToolStripMenuItem.Text = "Start";
			this.SVSStartToolStripMenuItem.Click += new System.EventHandler(this.SVSStartToolStripMenuItem1_Click);
			//
			// QGIStoolStripMenuItem
			//
			this.QGIStoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.QGISsetupToolStripMenuItem,
			this.QGISstartToolStripMenuItem});
			this.QGIStoolStripMenuItem.Name = "QGIStoolStripMenuItem";
			this.QGIStoolStripMenuItem.Size = new System.Drawing.Size(45, 20);
			this.QGIStoolStripMenuItem.Text = "&QGIS";
			//
			// QGISsetupToolStripMenuItem
			//
			this.QGISsetupToolStripMenuItem.Name = "QGISsetupToolStripMenuItem";
			this.QGISsetupToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
			this.QGISsetupToolStripMenuItem.Text = "&Setup...";
			this.QGISsetupToolStripMenuItem.Click += new System.EventHandler(this.QGISsetupToolStripMenuItem_Click);
			//
			// QGISstartToolStripMenuItem
			//
			this.QGISstartToolStripMenuItem.Name = "QGISstartToolStripMenuItem";
			this.QGISstartToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
			this.QGISstartToolStripMenuItem.Text = "S&tart";
			this.QGISstartToolStripMenuItem.Click += new System.EventHandler(this.QGISstartToolStripMenuItem_Click);
			//
			// extansionToolStripMenuItem
			//
			this.extansionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.manageToolStripMenuItem,
			this.runToolStripMenuItem});
			this.extansionToolStripMenuItem.Name = "extansionToolStripMenuItem";
			this.extansionToolStripMenuItem.Size = new System.Drawing.Size(74, 20);
			this.extansionToolStripMenuItem.Text = "Extensions";
			//
			// manageToolStripMenuItem
			//
			this.manageToolStripMenuItem.Name = "manageToolStripMenuItem";
			this.manageToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.manageToolStripMenuItem.Text = "Add/Delete extensions";
			this.manageToolStripMenuItem.Click += new System.EventHandler(this.addDeleteExtensions_Click);
			//
			// runToolStripMenuItem
			//
			this.runToolStripMenuItem.Name = "runToolStripMenuItem";
			this.runToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
			this.runToolStripMenuItem.Text = "Run...";
			this.runToolStripMenuItem.Enabled = false;
			//
			// windowToolStripMenuItem
			//
			this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
			this.windowToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
			this.windowToolStripMenuItem.Text = "&Window";
			this.windowToolStripMenuItem.Enabled = false;
			//
			// aboutToolStripMenuItem
			//
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			//
			// helpToolStripMenuItem1
			//
			this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
			this.helpToolStripMenuItem1.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem1.Text = "&Help";
			this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
			//
			// lbLog
			//
			this.lbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lbLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbLog.FormattingEnabled = true;
			this.lbLog.HorizontalScrollbar = true;
			this.lbLog.ItemHeight = 14;
			this.lbLog.Location = new System.Drawing.Point(0, 102);
			this.lbLog.MinimumSize = new System.Drawing.Size(382, 212);
			this.lbLog.Name = "lbLog";
			this.lbLog.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lbLog.Size = new System.Drawing.Size(830, 368);
			this.lbLog.TabIndex = 2;
			//
			// projectNameLbl
			//
			this.projectNameLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.projectNameLbl.Location = new System.Drawing.Point(12, 74);
			this.projectNameLbl.Name = "projectNameLbl";
			this.projectNameLbl.Size = new System.Drawing.Size(85, 25);
			this.projectNameLbl.TabIndex = 5;
			this.projectNameLbl.Text = "Project loaded : ";
			//
			// projectNameLbl2
			//
			this.projectNameLbl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.projectNameLbl2.Location = new System.Drawing.Point(103, 74);
			this.projectNameLbl2.Name = "projectNameLbl2";
			this.projectNameLbl2.Size = new System.Drawing.Size(454, 25);
			this.projectNameLbl2.TabIndex = 6;
			this.projectNameLbl2.Text = "Project name ";
			//
			// workplaceLbl
			//
			this.workplaceLbl.AutoSize = true;
			this.workplaceLbl.Location = new System.Drawing.Point(12, 38);
			this.workplaceLbl.Name = "workplaceLbl";
			this.workplaceLbl.Size = new System.Drawing.Size(68, 13);
			this.workplaceLbl.TabIndex = 7;
			this.workplaceLbl.Text = "Workplace : ";
			//
			// workplacePathLbl
			//
			this.workplacePathLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.workplacePathLbl.Location = new System.Drawing.Point(103, 38);
			this.workplacePathLbl.Name = "workplacePathLbl";
			this.workplacePathLbl.Size = new System.Drawing.Size(454, 26);
			this.workplacePathLbl.TabIndex = 8;
			this.workplacePathLbl.Text = "Workplace path";
			//
			// pictureBox1
			//
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox1.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.ErrorImage")));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(583, 27);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(247, 73);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 9;
			this.pictureBox1.TabStop = false;
			//
			// GPlotMainForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(830, 468);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.workplacePathLbl);
			this.Controls.Add(this.workplaceLbl);
			this.Controls.Add(this.projectNameLbl2);
			this.Controls.Add(this.projectNameLbl);
			this.Controls.Add(this.lbLog);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(623, 490);
			this.Name = "GPlotMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "LANTETIX";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GPlotMainForm_FormClosing);
			this.Load += new System.EventHandler(this.GPlotMainForm_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				try {
					if (components != null) {
						components.Dispose();
					}
				} finally {
					base.Dispose(disposing);
				}

			}else {
				base.Dispose(disposing);
			}
		}
		
		public void AddComponentsToLanguageManager()
		{
			Languages.AddComponent(this.editToolStripMenuItem);
			Languages.AddComponent(this.editCurrentProjectToolStripMenuItem);
			Languages.AddComponent(this.fileTsItem);
			Languages.AddComponent(this.openGraphicFileTsItem);
			Languages.AddComponent(this.exitTsItem);
			Languages.AddComponent(this.simulationToolStripMenuItem);
			Languages.AddComponent(this.newProjectToolStripMenuItem);
			Languages.AddComponent(this.openProjectToolStripMenuItem);
			Languages.AddComponent(this.startToolStripMenuItem);
			Languages.AddComponent(this.visualAddToolStripMenuItem);
			Languages.AddComponent(this.graphicsTsItem);
			Languages.AddComponent(this.lineGraphTsItem);
			Languages.AddComponent(this.simpleGraphGraphTsMenuItem);
			Languages.AddComponent(this.stratGraphGraphTsMenuItem);
			Languages.AddComponent(this.stratGraphSinglePlotGraphTsItem);
			Languages.AddComponent(this.simpleGraphSinglePlotGraphTsItem);
			Languages.AddComponent(this.stratGraphAveragePlotGraphTsItem);
			Languages.AddComponent(this.simpleGraphAveragePlotGraphTsItem);
			Languages.AddComponent(this.histogramTsItem);
			Languages.AddComponent(this.SVSSetupToolStripMenuItem);
			Languages.AddComponent(this.SVSStartToolStripMenuItem);
			Languages.AddComponent(this.QGISsetupToolStripMenuItem);
			Languages.AddComponent(this.QGISstartToolStripMenuItem);
			Languages.AddComponent(this.windowToolStripMenuItem);
			Languages.AddComponent(this.aboutToolStripMenuItem);
			Languages.AddComponent(this.helpToolStripMenuItem1);
			Languages.AddComponent(this.globalOptionsTsItem);
			Languages.AddComponent(this.StopToolStripMenuItem);
			Languages.AddComponent(this.projectNameLbl);
			Languages.AddComponent(this.manageToolStripMenuItem);
			Languages.AddComponent(this.runToolStripMenuItem);
			Languages.AddComponent(this.workplaceLbl);
			Languages.AddComponent(this.newWorkplaceToolStripMenuItem);
			Languages.AddComponent(viewToolStripMenuItem1);
			Languages.AddComponent(projectCommentToolStripMenuItem);
			Languages.AddComponent(availableProjectToolStripMenuItem);
			Languages.AddComponent(changeWorkspaceToolStripMenuItem);
			Languages.AddComponent(distributionHistTsItem);
			Languages.AddComponent(averageHistTsItem);
			Languages.ApplyLng();
		}
		
		
		// Open Project dialog.
		private bool openProjectDialog() {
			OpenFileDialog dlg = new OpenFileDialog();
			
			dlg.InitialDirectory = workspacePath;
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.DefaultExt = ".pro";
			dlg.Filter = "(*.pro)|*.pro";
			dlg.FilterIndex = 0;
			dlg.Multiselect = false;
			dlg.RestoreDirectory = true;
			if(Languages.getInitLng()=="Français"){
				dlg.Title = "Sélectionnez un fichier de projet (*.pro)";
			}
			else{
				dlg.Title = "Select a project file (*.pro)";
			}

			if(dlg.ShowDialog(this) == DialogResult.OK) {			
				launchParameter = dlg.FileName;				
				return true;
			}else {
				return false;
			}
		}
		
		private void readProjectFile() {
			string line;
			Comment com;
			int listIndex;
			string outputFiles, interFiles;
			string initFiles=null;
			List<Comment> commentList=null;
			interFiles=null;
			outputFiles = null;
			
			using (StreamReader sread = new StreamReader(Path.Combine(workspacePath, projectName))) {
				line=sread.ReadLine();
					while (line=="#####Simulation#####" && sread.EndOfStream==false && line!="######Comments######") {
					simDataTempList.Add(sread.ReadLine());
					simDataTempList.Add(sread.ReadLine());
					initFiles="";
					line=sread.ReadLine();
					while(line!="#######Inter########" && sread.EndOfStream==false) {
						initFiles=initFiles+line+"\n";
						line=sread.ReadLine();
					}

					simDataTempList.Add(initFiles);
					line=sread.ReadLine();
					interFiles="";
					while(line!="#######OutPut#######" && sread.EndOfStream==false)
						{
						interFiles=interFiles+line+"\n";
						line=sread.ReadLine();
					}
					simDataTempList.Add(interFiles);
					line=sread.ReadLine();
					outputFiles = "";
					while(line!="#####Simulation#####" && sread.EndOfStream==false && line!= "######Comments######") {
						outputFiles = outputFiles+line+"\n";
						line = sread.ReadLine();
					}
					if(sread.EndOfStream==true){
						if(line!=null)
							outputFiles = outputFiles + line + "\n";
						simDataTempList.Add(outputFiles);
					}
					if(line=="######Comments######" || line=="#####Simulation#####") {
						simDataTempList.Add(outputFiles);
					}
				}
				//Comments part
				listIndex=0;
				line=sread.ReadLine();
				while(line=="#####Simulation#####") {
					commentList = new List<Comment>();
					while(true)	{			
						line=sread.ReadLine();
						if(line=="#####Simulation#####" || sread.EndOfStream==true) {
							break;				
						}
						
						int componentPos=0;

						com = new Comment();
						com.Component_Text = line;
						com.Text = sread.ReadLine();
						
						com.SimulationName=simDataTempList[listIndex];
						if(simDataTempList[listIndex+1].Contains(com.Component_Text)){
							com.ComponentType=1;			
						}
						else if(simDataTempList[listIndex+2].Contains(com.Component_Text)) {
							com.ComponentType=2;
						}
						else if(simDataTempList[listIndex+3].Contains(com.Component_Text)) {
							com.ComponentType=3;
						}
						else if(simDataTempList[listIndex+4].Contains(com.Component_Text)) {
							com.ComponentType=4;
						}
						StringReader readerStrToFindPos = new StringReader(simDataTempList[listIndex+com.ComponentType]);
						while(readerStrToFindPos.Peek()!=-1){
							if(readerStrToFindPos.ReadLine()==com.Component_Text)
								com.ComponentPos=componentPos;
							componentPos++;
						}
						commentList.Add(com);
					}
					_commentListListMain.Add(commentList);
					listIndex=listIndex+5;
				}		
				sread.Close();
			}

		}


		/// <summary>
		/// Call a new instance of GraphForm for a specific graph type
		/// </summary>
		void newGraphForm(GraphDetails.GraphTypeType _graphType, GraphDetails.GraphTypeParameter _graphParam, string filePath, string speciesNameType, GraphDetails.GraphTypeComputation _typeComputation, Dictionary<string, float> mtcrloParms) {
			GraphForm graphForm = null;

			switch (_graphType) {
				case GraphDetails.GraphTypeType.Line:			
					graphForm = new LineGraphForm(_graphParam, listPath, speciesNameType, _typeComputation, mtcrloParms);
					if(_typeComputation == GraphDetails.GraphTypeComputation.Default)
						graphForm.HideErrorBarManager();
					break;
				case GraphDetails.GraphTypeType.Histogram:
					if(_typeComputation == GraphDetails.GraphTypeComputation.Default) {
						graphForm = new HistogramGraphForm(_graphParam, filePath, speciesNameType, _typeComputation, mtcrloParms);
						graphForm.HideErrorBarManager();
					}
					else if(_typeComputation == GraphDetails.GraphTypeComputation.Average) {
						graphForm = new HistogramGraphForm(_graphParam, listPath, speciesNameType, _typeComputation, mtcrloParms);
					}
					
					break;
			}

			if (graphForm != null && graphForm.GraphData!=null && graphForm.DataLoadStatus==GraphForm.DataLoadStatusType.Ok) {
				graphForm.Tag = filePath;
				graphForm.Closed += new EventHandler(graphForm_Close);
				graphFormList.Add(graphForm);
				graphForm.Show();				
				RefreshMenus();
			} else {	
				if(graphForm.DataLoadStatus==GraphForm.DataLoadStatusType.Cancelled){
					(graphForm as IDisposable).Dispose();
				}else if(graphForm.DataLoadStatus==GraphForm.DataLoadStatusType.Error){
					(graphForm as IDisposable).Dispose();
					OpenGraphForm(_graphType,_graphParam, _typeComputation, workspacePath);
				}
			}
		}
		
		// Starts the next simulation of the project
		private void startNextSimulation()
		{
			string fileName;
			StreamWriter swrite = null;
			StringReader outputsReader;
			StringReader initFilesReader = null;
			StringReader interFilesReader = null;
			try {
				if(nextSimulationEntry < simDataTempList.Count) {
					ProcessList = new List<Process>();
					modelName = simDataTempList[nextSimulationEntry+1];
					using(initFilesReader = new StringReader((simDataTempList[nextSimulationEntry+2]))) {
						using(interFilesReader = new StringReader((simDataTempList[nextSimulationEntry+3]))) {
							using(outputsReader = new StringReader((simDataTempList[nextSimulationEntry+4]))) {
								nextSimulationEntry = nextSimulationEntry+5;
								if(workspacePath != null) {
									simulationProcess = new Process();
								
									simulationProcess.StartInfo.FileName = Path.Combine(workspacePath, modelName);
									simulationProcess.StartInfo.UseShellExecute = false;
									simulationProcess.StartInfo.CreateNoWindow = true;
									simulationProcess.StartInfo.RedirectStandardInput = true;
									simulationProcess.StartInfo.RedirectStandardOutput = true;
									simulationProcess.StartInfo.WorkingDirectory = Path.Combine(workspacePath,projFileName);
									if(Path.GetExtension(modelName)==".bat"){
										simulationProcess.StartInfo.WorkingDirectory = Path.Combine(new string[]{workspacePath});
									}
									
									simulationProcess.StartInfo.RedirectStandardError = true;
									simulationProcess.EnableRaisingEvents = true;
									simulationProcess.OutputDataReceived +=
										new DataReceivedEventHandler(ConsoleHandler);
									simulationProcess.ErrorDataReceived +=
										new DataReceivedEventHandler(ConsoleHandler);
									
									simulationProcess.Exited += new EventHandler(simulationProcess_Exited);
									
									simulationProcess.Start();
									StopToolStripMenuItem.Enabled = true;
									string processPath = Path.GetFileName(simulationProcess.StartInfo.FileName);
									DateTime t = simulationProcess.StartTime;
									Trace.WriteLine(processPath+" ---->"+"Start on "+t);
									Trace.WriteLine("-Waiting for initialization or outputs files ...");
									simulationProcess.BeginOutputReadLine();
									simulationProcess.BeginErrorReadLine();
									swrite = simulationProcess.StandardInput;
									//Feeds the input and output file paths as needed by the program toward which the input stream is redirected
									while(initFilesReader.Peek()!=-1) {
										fileName = Path.Combine(workspacePath,initFilesReader.ReadLine());
										FileInfo file = new FileInfo(fileName);
										if(file.Extension != ".txt")
										{
											unsafe {
												sbyte*textFilePath = Module1.toText(fileName);
												fileName = new string(textFilePath);
											}
										}
										swrite.WriteLine(fileName);
									}
										while(outputsReader.Peek()!=-1) {
									string outputName = outputsReader.ReadLine();
									swrite.WriteLine(outputName + ".txt");
									}
									if(interFilesReader.Peek()!=-1) {
										while(interFilesReader.Peek()!=-1) {
											string interFilePath = Path.Combine(workspacePath,interFilesReader.ReadLine());
											swrite.WriteLine(interFilePath);
										}
									}
									else {
										//when 'output files are filled, first characters must be '#' followed by '#' so that simulation ends
										swrite.WriteLine("######");
									}
									ProcessList.Add(simulationProcess);
								}
							}
						}
					}
				}
				else {
					Trace.WriteLine("-All simulations are completed\n");
					newProjectToolStripMenuItem.Enabled = true;
					openProjectToolStripMenuItem.Enabled = true;
					editCurrentProjectToolStripMenuItem.Enabled = true;
					startToolStripMenuItem.Enabled = true;
				}
			}catch(Exception ex){
				Debug.WriteLine(ex.Message);
				MessageBox.Show(ex.Message);
				newProjectToolStripMenuItem.Enabled = true;
				openProjectToolStripMenuItem.Enabled = true;
				editCurrentProjectToolStripMenuItem.Enabled = true;
				startToolStripMenuItem.Enabled = true;
			}
		}
		
		
		// Display current project.
		private void displayCurrentProject() {
			try {
				simData.CommentsListListData = _commentListListMain;
				simData.listTempFromData = simDataTempList;
				simData.SelectedDirectory = workspacePath;
				simData.SelectedProjName = Path.GetFileNameWithoutExtension(projectName);
				simData.ShowDialog();
				simDataTempList = simData.listTempFromData;

				if(commentForm.Visible){
					UpdateCommentsForm();
					commentForm.LocalCommentListList = _viewCommentListList;
					commentForm.Reload(null,null);
				}
			 } catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			 }
		}
		
		// generate extensions menu buttons:
		private void generateExtensionsButton() {
			int numberOfExt;
			int i;
			ToolStripMenuItem tempMenuItem=null;

			try {
				i = 0;
				numberOfExt = gplotExtensions_List.Count;
				runToolStripMenuItem.DropDownItems.Clear();
				while(i<numberOfExt) {
					//add a new menu item for each extension
					tempMenuItem= new ToolStripMenuItem();
			        tempMenuItem.Name = Path.Combine(workspacePath ,gplotExtensions_List[i]);
					tempMenuItem.Text = gplotExtensions_List[i];
					
					//Clicking the menu item under Run launches the extension
					tempMenuItem.Click += new System.EventHandler(this.EXTENSIONstartToolStripMenuItem_Click);
					
					runToolStripMenuItem.DropDownItems.Add(tempMenuItem);			
					i++;
				}
			}catch (Exception ex) {
					Debug.WriteLine(ex.Message);
					MessageBox.Show(ex.Message);
			}
			
			if(runToolStripMenuItem.DropDownItems.Count>0) 
				runToolStripMenuItem.Enabled = true;
			else
				runToolStripMenuItem.Enabled = false;
		}
	}
}
