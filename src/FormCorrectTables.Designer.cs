using System;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
namespace ConfiguratorDGSLight
{
    partial class FormCorrectTables
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgw_correct_z = new System.Windows.Forms.DataGridView();
            this.ColumnTempZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCoeffZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnButtonCalculate = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColumnConcZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnButtonCalculateC = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColumnConcC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnButtonCalculateL = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColumnConcL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgw_correct_c = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dgw_correct_l = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tb_read = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_write = new System.Windows.Forms.ToolStripButton();
            this.tb_import = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_export = new System.Windows.Forms.ToolStripButton();
            this.tb_write_all = new System.Windows.Forms.ToolStripButton();
            this.bworker = new System.ComponentModel.BackgroundWorker();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_conc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_temp = new System.Windows.Forms.TextBox();
            this.lbl_units = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.zgraph_plots = new ZedGraph.ZedGraphControl();
            this.label_status = new System.Windows.Forms.Label();
            this.timer_plot_update = new System.Windows.Forms.Timer(this.components);
            this.tbox_adc_current = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbox_adc_hi = new System.Windows.Forms.TextBox();
            this.tbox_adc_lo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgw_correct_z)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgw_correct_c)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgw_correct_l)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Location = new System.Drawing.Point(0, 34);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(608, 422);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgw_correct_z);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(600, 396);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Таблица темп. коррекция нуля";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgw_correct_z
            // 
            this.dgw_correct_z.AllowUserToAddRows = false;
            this.dgw_correct_z.AllowUserToDeleteRows = false;
            this.dgw_correct_z.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgw_correct_z.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnTempZ,
            this.ColumnCoeffZ,
            this.ColumnButtonCalculate,
            this.ColumnConcZ});
            this.dgw_correct_z.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgw_correct_z.Location = new System.Drawing.Point(3, 3);
            this.dgw_correct_z.Name = "dgw_correct_z";
            this.dgw_correct_z.Size = new System.Drawing.Size(594, 390);
            this.dgw_correct_z.TabIndex = 1;
            this.dgw_correct_z.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgw_correct_z_CellBeginEdit);
            this.dgw_correct_z.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgw_t_correct_z_CellContentClick);
            this.dgw_correct_z.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgw_correct_z_CellEndEdit);
            // 
            // ColumnTempZ
            // 
            this.ColumnTempZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnTempZ.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnTempZ.HeaderText = "Температура";
            this.ColumnTempZ.Name = "ColumnTempZ";
            this.ColumnTempZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColumnCoeffZ
            // 
            this.ColumnCoeffZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnCoeffZ.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnCoeffZ.HeaderText = "Коэффициент";
            this.ColumnCoeffZ.Name = "ColumnCoeffZ";
            this.ColumnCoeffZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColumnButtonCalculate
            // 
            this.ColumnButtonCalculate.HeaderText = "Действие";
            this.ColumnButtonCalculate.Name = "ColumnButtonCalculate";
            this.ColumnButtonCalculate.ReadOnly = true;
            // 
            // Столбцы 2 и 3 таблиц концентрации и линеаризации, столбец 3 таблицы нуля:
            // действие и значение, которые заполняет updateTables
            // 
            this.ColumnConcZ.HeaderText = "Значение";
            this.ColumnConcZ.Name = "ColumnConcZ";
            this.ColumnButtonCalculateC.HeaderText = "Действие";
            this.ColumnButtonCalculateC.Name = "ColumnButtonCalculateC";
            this.ColumnButtonCalculateC.ReadOnly = true;
            this.ColumnConcC.HeaderText = "Значение";
            this.ColumnConcC.Name = "ColumnConcC";
            this.ColumnButtonCalculateL.HeaderText = "Действие";
            this.ColumnButtonCalculateL.Name = "ColumnButtonCalculateL";
            this.ColumnButtonCalculateL.ReadOnly = true;
            this.ColumnConcL.HeaderText = "Значение";
            this.ColumnConcL.Name = "ColumnConcL";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgw_correct_c);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(600, 396);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Таблица темп. коррекция концентрации";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgw_correct_c
            // 
            this.dgw_correct_c.AllowUserToAddRows = false;
            this.dgw_correct_c.AllowUserToDeleteRows = false;
            this.dgw_correct_c.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgw_correct_c.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.ColumnButtonCalculateC,
            this.ColumnConcC});
            this.dgw_correct_c.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgw_correct_c.Location = new System.Drawing.Point(3, 3);
            this.dgw_correct_c.Name = "dgw_correct_c";
            this.dgw_correct_c.Size = new System.Drawing.Size(594, 390);
            this.dgw_correct_c.TabIndex = 2;
            this.dgw_correct_c.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgw_correct_z_CellBeginEdit);
            this.dgw_correct_c.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgw_correct_c_CellContentClick);
            this.dgw_correct_c.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgw_correct_z_CellEndEdit);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dgw_correct_l);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(600, 396);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Таблица линеаризации";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dgw_correct_l
            // 
            this.dgw_correct_l.AllowUserToAddRows = false;
            this.dgw_correct_l.AllowUserToDeleteRows = false;
            this.dgw_correct_l.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgw_correct_l.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.ColumnButtonCalculateL,
            this.ColumnConcL});
            this.dgw_correct_l.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgw_correct_l.Location = new System.Drawing.Point(3, 3);
            this.dgw_correct_l.Name = "dgw_correct_l";
            this.dgw_correct_l.Size = new System.Drawing.Size(594, 390);
            this.dgw_correct_l.TabIndex = 2;
            this.dgw_correct_l.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgw_correct_l_CellBeginEdit);
            this.dgw_correct_l.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgw_correct_l_CellEndEdit);
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn3.HeaderText = "Концентрация";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn4.HeaderText = "Коэффициент";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tb_read,
            this.toolStripSeparator2,
            this.tb_write,
            this.tb_import,
            this.toolStripSeparator1,
            this.tb_export,
            this.tb_write_all});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(608, 31);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tb_read
            // 
            this.tb_read.Image = global::ConfiguratorDGSLight.Properties.Resources.view_refresh;
            this.tb_read.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_read.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_read.Name = "tb_read";
            this.tb_read.Size = new System.Drawing.Size(89, 28);
            this.tb_read.Text = "Обновить";
            this.tb_read.Click += new System.EventHandler(this.tb_read_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tb_write
            // 
            this.tb_write.Image = global::ConfiguratorDGSLight.Properties.Resources.media_burn;
            this.tb_write.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_write.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_write.Name = "tb_write";
            this.tb_write.Size = new System.Drawing.Size(138, 28);
            this.tb_write.Text = "Записать текущую";
            this.tb_write.Click += new System.EventHandler(this.tb_write_Click);
            // 
            // tb_import
            // 
            this.tb_import.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tb_import.Image = global::ConfiguratorDGSLight.Properties.Resources.document_import;
            this.tb_import.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_import.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_import.Name = "tb_import";
            this.tb_import.Size = new System.Drawing.Size(79, 28);
            this.tb_import.Text = "Импорт";
            this.tb_import.Click += new System.EventHandler(this.tb_import_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tb_export
            // 
            this.tb_export.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tb_export.Image = global::ConfiguratorDGSLight.Properties.Resources.document_export;
            this.tb_export.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_export.Name = "tb_export";
            this.tb_export.Size = new System.Drawing.Size(80, 28);
            this.tb_export.Text = "Экспорт";
            this.tb_export.Click += new System.EventHandler(this.tb_export_Click);
            // 
            // tb_write_all
            // 
            this.tb_write_all.Image = global::ConfiguratorDGSLight.Properties.Resources.media_burn;
            this.tb_write_all.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_write_all.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_write_all.Name = "tb_write_all";
            this.tb_write_all.Size = new System.Drawing.Size(106, 28);
            this.tb_write_all.Text = "Записать все";
            this.tb_write_all.Click += new System.EventHandler(this.tb_write_all_Click);
            // 
            // bworker
            // 
            this.bworker.WorkerReportsProgress = true;
            this.bworker.WorkerSupportsCancellation = true;
            this.bworker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bworker_DoWork);
            this.bworker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bworker_ProgressChanged);
            this.bworker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bworker_RunWorkerCompleted);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Концентрация:";
            // 
            // tb_conc
            // 
            this.tb_conc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tb_conc.Location = new System.Drawing.Point(100, 6);
            this.tb_conc.Name = "tb_conc";
            this.tb_conc.ReadOnly = true;
            this.tb_conc.Size = new System.Drawing.Size(67, 20);
            this.tb_conc.TabIndex = 4;
            this.tb_conc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Температура:";
            // 
            // tb_temp
            // 
            this.tb_temp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tb_temp.Location = new System.Drawing.Point(100, 32);
            this.tb_temp.Name = "tb_temp";
            this.tb_temp.ReadOnly = true;
            this.tb_temp.Size = new System.Drawing.Size(67, 20);
            this.tb_temp.TabIndex = 4;
            this.tb_temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_units
            // 
            this.lbl_units.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_units.AutoSize = true;
            this.lbl_units.Location = new System.Drawing.Point(173, 9);
            this.lbl_units.Name = "lbl_units";
            this.lbl_units.Size = new System.Drawing.Size(31, 13);
            this.lbl_units.TabIndex = 3;
            this.lbl_units.Text = "Units";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(173, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "°C";
            // 
            // zgraph_plots
            // 
            this.zgraph_plots.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zgraph_plots.Location = new System.Drawing.Point(244, 462);
            this.zgraph_plots.Name = "zgraph_plots";
            this.zgraph_plots.ScrollGrace = 0D;
            this.zgraph_plots.ScrollMaxX = 0D;
            this.zgraph_plots.ScrollMaxY = 0D;
            this.zgraph_plots.ScrollMaxY2 = 0D;
            this.zgraph_plots.ScrollMinX = 0D;
            this.zgraph_plots.ScrollMinY = 0D;
            this.zgraph_plots.ScrollMinY2 = 0D;
            this.zgraph_plots.Size = new System.Drawing.Size(360, 247);
            this.zgraph_plots.TabIndex = 5;
            this.zgraph_plots.UseExtendedPrintDialog = true;
            // 
            // label_status
            // 
            this.label_status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_status.Location = new System.Drawing.Point(7, 612);
            this.label_status.Name = "label_status";
            this.label_status.Size = new System.Drawing.Size(231, 97);
            this.label_status.TabIndex = 3;
            this.label_status.Text = "Статус:";
            // 
            // timer_plot_update
            // 
            this.timer_plot_update.Interval = 1000;
            this.timer_plot_update.Tick += new System.EventHandler(this.timer_plot_update_Tick);
            // 
            // tbox_adc_current
            // 
            this.tbox_adc_current.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbox_adc_current.Location = new System.Drawing.Point(100, 58);
            this.tbox_adc_current.Name = "tbox_adc_current";
            this.tbox_adc_current.ReadOnly = true;
            this.tbox_adc_current.Size = new System.Drawing.Size(67, 20);
            this.tbox_adc_current.TabIndex = 6;
            this.tbox_adc_current.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Текущ. АЦП:";
            // 
            // tbox_adc_hi
            // 
            this.tbox_adc_hi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbox_adc_hi.Location = new System.Drawing.Point(100, 84);
            this.tbox_adc_hi.Name = "tbox_adc_hi";
            this.tbox_adc_hi.ReadOnly = true;
            this.tbox_adc_hi.Size = new System.Drawing.Size(67, 20);
            this.tbox_adc_hi.TabIndex = 6;
            this.tbox_adc_hi.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbox_adc_lo
            // 
            this.tbox_adc_lo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbox_adc_lo.Location = new System.Drawing.Point(100, 110);
            this.tbox_adc_lo.Name = "tbox_adc_lo";
            this.tbox_adc_lo.ReadOnly = true;
            this.tbox_adc_lo.Size = new System.Drawing.Size(67, 20);
            this.tbox_adc_lo.TabIndex = 6;
            this.tbox_adc_lo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Верхнее АЦП:";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Нижнее АЦП:";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.tbox_adc_lo);
            this.panel1.Controls.Add(this.lbl_units);
            this.panel1.Controls.Add(this.tbox_adc_hi);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.tbox_adc_current);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.tb_temp);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.tb_conc);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Location = new System.Drawing.Point(7, 462);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(231, 144);
            this.panel1.TabIndex = 7;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn1.HeaderText = "Температура";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn2.HeaderText = "Коэффициент";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // FormCorrectTables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(608, 711);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.zgraph_plots);
            this.Controls.Add(this.label_status);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCorrectTables";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Корректировочные таблицы";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCorrectTables_FormClosing);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgw_correct_z)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgw_correct_c)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgw_correct_l)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgw_correct_z;
        private System.Windows.Forms.DataGridView dgw_correct_c;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView dgw_correct_l;
        private System.Windows.Forms.ToolStripButton tb_read;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tb_write;
        private System.Windows.Forms.ToolStripButton tb_import;
        private System.Windows.Forms.ToolStripButton tb_export;
        private System.ComponentModel.BackgroundWorker bworker;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_conc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_temp;
        private System.Windows.Forms.Label lbl_units;
        private System.Windows.Forms.Label label4;
        private ZedGraph.ZedGraphControl zgraph_plots;
        private System.Windows.Forms.Label label_status;
        private System.Windows.Forms.Timer timer_plot_update;
        private System.Windows.Forms.TextBox tbox_adc_current;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbox_adc_hi;
        private System.Windows.Forms.TextBox tbox_adc_lo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private ToolStripButton tb_write_all;
        private DataGridViewTextBoxColumn ColumnTempZ;
        private DataGridViewTextBoxColumn ColumnCoeffZ;
        private DataGridViewButtonColumn ColumnButtonCalculate;
        private DataGridViewTextBoxColumn ColumnConcZ;
        private DataGridViewButtonColumn ColumnButtonCalculateC;
        private DataGridViewTextBoxColumn ColumnConcC;
        private DataGridViewButtonColumn ColumnButtonCalculateL;
        private DataGridViewTextBoxColumn ColumnConcL;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
