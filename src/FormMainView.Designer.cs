namespace ConfiguratorDGSLight
{
    partial class FormMainView : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfiguratorDGSLight.FormMainView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tb_start = new System.Windows.Forms.ToolStripButton();
            this.tb_open_offline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_refresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_calibrate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_config = new System.Windows.Forms.ToolStripSplitButton();
            this.tbmi_config_save = new System.Windows.Forms.ToolStripMenuItem();
            this.tbmi_config_load = new System.Windows.Forms.ToolStripMenuItem();
            this.tb_service = new System.Windows.Forms.ToolStripDropDownButton();
            this.tbm_reset_uid = new System.Windows.Forms.ToolStripMenuItem();
            this.tbm_reset_motohours = new System.Windows.Forms.ToolStripMenuItem();
            this.tbm_service = new System.Windows.Forms.ToolStripMenuItem();
            this.tbm_additional = new System.Windows.Forms.ToolStripMenuItem();
            this.tbm_correct_table = new System.Windows.Forms.ToolStripMenuItem();
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_mode = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.help_button = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox_com = new System.Windows.Forms.GroupBox();
            this.BLE_panel = new System.Windows.Forms.Panel();
            this.cbBle = new System.Windows.Forms.ComboBox();
            this.labelBLE = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label_swdat = new System.Windows.Forms.Label();
            this.btn_write_connections = new System.Windows.Forms.Button();
            this.COM_numericUpDown_hart_address = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.COM_numericUpDown_modbus_address = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.COM_comboBox_portspeed = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.COM_comboBox_parity = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.COM_comboBox_sbits = new System.Windows.Forms.ComboBox();
            this.groupBox_params = new System.Windows.Forms.GroupBox();
            this.pan_I_avr = new System.Windows.Forms.Panel();
            this.Lite_numericUpDown_scale_coeff = new System.Windows.Forms.NumericUpDown();
            this.label38 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.top_tok = new System.Windows.Forms.Panel();
            this.label36 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.numUD_Range_mass_unit = new System.Windows.Forms.NumericUpDown();
            this.label35 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_point_20mA = new System.Windows.Forms.NumericUpDown();
            this.label_gas_unit_9 = new System.Windows.Forms.Label();
            this.Lite_comboBox_limit2 = new System.Windows.Forms.ComboBox();
            this.Lite_comboBox_limit1 = new System.Windows.Forms.ComboBox();
            this.label_gas_unit_7 = new System.Windows.Forms.Label();
            this.label_gas_unit_8 = new System.Windows.Forms.Label();
            this.label_gas_unit_6 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label_gas_unit_4 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_deadzone = new System.Windows.Forms.NumericUpDown();
            this.Lite_numericUpDown_timelimit2 = new System.Windows.Forms.NumericUpDown();
            this.Lite_numericUpDown_MagCalib = new System.Windows.Forms.NumericUpDown();
            this.Lite_numericUpDown_hist2 = new System.Windows.Forms.NumericUpDown();
            this.Lite_numericUpDown_limit2 = new System.Windows.Forms.NumericUpDown();
            this.Lite_textBox_serial = new System.Windows.Forms.TextBox();
            this.btn_write_serial = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_limit1 = new System.Windows.Forms.NumericUpDown();
            this.Lite_numericUpDown_hist1 = new System.Windows.Forms.NumericUpDown();
            this.Lite_numericUpDown_timelimit1 = new System.Windows.Forms.NumericUpDown();
            this.Lite_numericUpDown_I_service = new System.Windows.Forms.NumericUpDown();
            this.Lite_numericUpDown_I_init = new System.Windows.Forms.NumericUpDown();
            this.label_gas_unit_3 = new System.Windows.Forms.Label();
            this.label_gas_unit_5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.Lite_numericUpDown_timereset = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox_Unit = new System.Windows.Forms.GroupBox();
            this.pnlDiskretMg = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.num_DiskretMG = new System.Windows.Forms.NumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbDoubleUnit = new System.Windows.Forms.RadioButton();
            this.rbOneUnit = new System.Windows.Forms.RadioButton();
            this.label26 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbGaz_Unit = new System.Windows.Forms.RadioButton();
            this.rbMgUnit = new System.Windows.Forms.RadioButton();
            this.label29 = new System.Windows.Forms.Label();
            this.btn_ff_write = new System.Windows.Forms.Button();
            this.btn_write_param = new System.Windows.Forms.Button();
            this.textBox_logs = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctx_menu_clear = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_led = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_message = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_current_com = new System.Windows.Forms.ToolStripStatusLabel();
            this.backWork = new System.ComponentModel.BackgroundWorker();
            this.groupBox_info = new System.Windows.Forms.GroupBox();
            this.tbHWdat = new System.Windows.Forms.MaskedTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label_swsens = new System.Windows.Forms.Label();
            this.label_hwsens = new System.Windows.Forms.Label();
            this.label_hwdat = new System.Windows.Forms.Label();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tb_settings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_modbus_id_save = new System.Windows.Forms.ToolStripButton();
            this.tool_textbox_modbus_id = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox_mod2 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.nudRange = new System.Windows.Forms.NumericUpDown();
            this.nudDiscret = new System.Windows.Forms.NumericUpDown();
            this.l_mod2_unit = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rbVol = new System.Windows.Forms.RadioButton();
            this.rbLel = new System.Windows.Forms.RadioButton();
            this.label31 = new System.Windows.Forms.Label();
            this.sPort = new System.IO.Ports.SerialPort(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox_com.SuspendLayout();
            this.BLE_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.COM_numericUpDown_hart_address)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.COM_numericUpDown_modbus_address)).BeginInit();
            this.groupBox_params.SuspendLayout();
            this.pan_I_avr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_scale_coeff)).BeginInit();
            this.top_tok.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_Range_mass_unit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_point_20mA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_deadzone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timelimit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_MagCalib)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_hist2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_limit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_limit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_hist1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timelimit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_I_service)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_I_init)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timereset)).BeginInit();
            this.groupBox_Unit.SuspendLayout();
            this.pnlDiskretMg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_DiskretMG)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox_info.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox_mod2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiscret)).BeginInit();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tb_start,
            this.tb_open_offline,
            this.toolStripSeparator4,
            this.tb_refresh,
            this.toolStripSeparator3,
            this.tb_calibrate,
            this.toolStripSeparator2,
            this.tb_config,
            this.tb_service,
            this.toolStripSeparator1,
            this.tb_mode,
            this.toolStripSeparator7,
            this.help_button});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(827, 46);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // tb_start
            // 
            this.tb_start.Image = global::ConfiguratorDGSLight.Properties.Resources.media_start;
            this.tb_start.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_start.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_start.Name = "tb_start";
            this.tb_start.Size = new System.Drawing.Size(42, 43);
            this.tb_start.Text = "Старт";
            this.tb_start.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tb_start.Click += new System.EventHandler(this.tb_start_Click);
            // 
            // tb_open_offline
            // 
            this.tb_open_offline.Image = ((System.Drawing.Image)(resources.GetObject("tb_open_offline.Image")));
            this.tb_open_offline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_open_offline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_open_offline.Name = "tb_open_offline";
            this.tb_open_offline.Size = new System.Drawing.Size(58, 43);
            this.tb_open_offline.Text = "Открыть";
            this.tb_open_offline.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tb_open_offline.Click += new System.EventHandler(this.tb_open_offline_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 46);
            // 
            // tb_refresh
            // 
            this.tb_refresh.Image = ((System.Drawing.Image)(resources.GetObject("tb_refresh.Image")));
            this.tb_refresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_refresh.Name = "tb_refresh";
            this.tb_refresh.Size = new System.Drawing.Size(65, 43);
            this.tb_refresh.Text = "Обновить";
            this.tb_refresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tb_refresh.Click += new System.EventHandler(this.tb_refresh_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 46);
            // 
            // tb_calibrate
            // 
            this.tb_calibrate.Image = global::ConfiguratorDGSLight.Properties.Resources.calibrate;
            this.tb_calibrate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_calibrate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_calibrate.Name = "tb_calibrate";
            this.tb_calibrate.Size = new System.Drawing.Size(77, 43);
            this.tb_calibrate.Text = "Калибровка";
            this.tb_calibrate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tb_calibrate.Click += new System.EventHandler(this.tb_calibrate_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 46);
            // 
            // tb_config
            // 
            this.tb_config.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbmi_config_save,
            this.tbmi_config_load});
            this.tb_config.Image = ((System.Drawing.Image)(resources.GetObject("tb_config.Image")));
            this.tb_config.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_config.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_config.Name = "tb_config";
            this.tb_config.Size = new System.Drawing.Size(78, 43);
            this.tb_config.Text = "Конфигур";
            this.tb_config.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tb_config.ButtonClick += new System.EventHandler(this.tb_config_ButtonClick);
            // 
            // tbmi_config_save
            // 
            this.tbmi_config_save.Name = "tbmi_config_save";
            this.tbmi_config_save.Size = new System.Drawing.Size(220, 22);
            this.tbmi_config_save.Text = "Сохранить конфигурацию";
            this.tbmi_config_save.Click += new System.EventHandler(this.tbmi_config_save_Click);
            // 
            // tbmi_config_load
            // 
            this.tbmi_config_load.Name = "tbmi_config_load";
            this.tbmi_config_load.Size = new System.Drawing.Size(220, 22);
            this.tbmi_config_load.Text = "Загрузить конфигурацию";
            this.tbmi_config_load.Click += new System.EventHandler(this.tbmi_config_load_Click);
            // 
            // tb_service
            // 
            this.tb_service.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbm_reset_uid,
            this.tbm_reset_motohours,
            this.tbm_service,
            this.tbm_additional,
            this.tbm_correct_table,
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem,
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem});
            this.tb_service.Image = ((System.Drawing.Image)(resources.GetObject("tb_service.Image")));
            this.tb_service.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_service.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_service.Name = "tb_service";
            this.tb_service.Size = new System.Drawing.Size(60, 43);
            this.tb_service.Text = "Сервис";
            this.tb_service.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tb_service.Click += new System.EventHandler(this.tb_service_Click);
            // 
            // tbm_reset_uid
            // 
            this.tbm_reset_uid.Name = "tbm_reset_uid";
            this.tbm_reset_uid.Size = new System.Drawing.Size(252, 22);
            this.tbm_reset_uid.Text = "Сброс UID";
            this.tbm_reset_uid.Click += new System.EventHandler(this.tbm_reset_uid_Click);
            // 
            // tbm_reset_motohours
            // 
            this.tbm_reset_motohours.Name = "tbm_reset_motohours";
            this.tbm_reset_motohours.Size = new System.Drawing.Size(252, 22);
            this.tbm_reset_motohours.Text = "Сброс наработки";
            this.tbm_reset_motohours.Click += new System.EventHandler(this.tbm_reset_motohours_Click);
            // 
            // tbm_service
            // 
            this.tbm_service.Name = "tbm_service";
            this.tbm_service.Size = new System.Drawing.Size(252, 22);
            this.tbm_service.Text = "Сменить режим";
            this.tbm_service.Visible = false;
            this.tbm_service.Click += new System.EventHandler(this.tbm_service_Click);
            // 
            // tbm_additional
            // 
            this.tbm_additional.Name = "tbm_additional";
            this.tbm_additional.Size = new System.Drawing.Size(252, 22);
            this.tbm_additional.Text = "Дополнительно";
            this.tbm_additional.Click += new System.EventHandler(this.tbm_additional_Click);
            // 
            // tbm_correct_table
            // 
            this.tbm_correct_table.Name = "tbm_correct_table";
            this.tbm_correct_table.Size = new System.Drawing.Size(252, 22);
            this.tbm_correct_table.Text = "Таблицы корректировки";
            this.tbm_correct_table.Click += new System.EventHandler(this.tbm_correct_table_Click);
            // 
            // сохранитьЗаводскиеНастройкиToolStripMenuItem
            // 
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem.Name = "сохранитьЗаводскиеНастройкиToolStripMenuItem";
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem.Text = "Сохранить заводские настройки";
            this.сохранитьЗаводскиеНастройкиToolStripMenuItem.Click += new System.EventHandler(this.сохранитьЗаводскиеНастройкиToolStripMenuItem_Click);
            // 
            // загрузитьЗаводскиеНастройкиToolStripMenuItem
            // 
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem.Name = "загрузитьЗаводскиеНастройкиToolStripMenuItem";
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem.Text = "Загрузить заводские настройки";
            this.загрузитьЗаводскиеНастройкиToolStripMenuItem.Click += new System.EventHandler(this.загрузитьЗаводскиеНастройкиToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 46);
            // 
            // tb_mode
            // 
            this.tb_mode.Image = global::ConfiguratorDGSLight.Properties.Resources.mode_work;
            this.tb_mode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_mode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_mode.Name = "tb_mode";
            this.tb_mode.Size = new System.Drawing.Size(49, 43);
            this.tb_mode.Text = "Режим";
            this.tb_mode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tb_mode.Click += new System.EventHandler(this.tb_mode_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 46);
            // 
            // help_button
            // 
            this.help_button.Image = ((System.Drawing.Image)(resources.GetObject("help_button.Image")));
            this.help_button.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.help_button.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.help_button.Name = "help_button";
            this.help_button.Size = new System.Drawing.Size(57, 43);
            this.help_button.Text = "Справка";
            this.help_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.help_button.Click += new System.EventHandler(this.help_button_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column0,
            this.Column1});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.Location = new System.Drawing.Point(486, 46);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(341, 749);
            this.dataGridView1.TabIndex = 5;
            // 
            // Column0
            // 
            this.Column0.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column0.HeaderText = "Параметр";
            this.Column0.Name = "Column0";
            this.Column0.ReadOnly = true;
            this.Column0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column0.Width = 170;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "Значение";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBox_com
            // 
            this.groupBox_com.AutoSize = true;
            this.groupBox_com.Controls.Add(this.BLE_panel);
            this.groupBox_com.Controls.Add(this.label24);
            this.groupBox_com.Controls.Add(this.label_swdat);
            this.groupBox_com.Controls.Add(this.btn_write_connections);
            this.groupBox_com.Controls.Add(this.COM_numericUpDown_hart_address);
            this.groupBox_com.Controls.Add(this.label3);
            this.groupBox_com.Controls.Add(this.label1);
            this.groupBox_com.Controls.Add(this.COM_numericUpDown_modbus_address);
            this.groupBox_com.Controls.Add(this.label2);
            this.groupBox_com.Controls.Add(this.COM_comboBox_portspeed);
            this.groupBox_com.Controls.Add(this.label5);
            this.groupBox_com.Controls.Add(this.COM_comboBox_parity);
            this.groupBox_com.Controls.Add(this.label6);
            this.groupBox_com.Controls.Add(this.COM_comboBox_sbits);
            this.groupBox_com.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_com.Location = new System.Drawing.Point(0, 78);
            this.groupBox_com.Name = "groupBox_com";
            this.groupBox_com.Size = new System.Drawing.Size(486, 95);
            this.groupBox_com.TabIndex = 6;
            this.groupBox_com.TabStop = false;
            this.groupBox_com.Text = "Настройка связи";
            // 
            // BLE_panel
            // 
            this.BLE_panel.Controls.Add(this.cbBle);
            this.BLE_panel.Controls.Add(this.labelBLE);
            this.BLE_panel.Location = new System.Drawing.Point(166, 47);
            this.BLE_panel.Name = "BLE_panel";
            this.BLE_panel.Size = new System.Drawing.Size(89, 28);
            this.BLE_panel.TabIndex = 21;
            // 
            // cbBle
            // 
            this.cbBle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBle.FormattingEnabled = true;
            this.cbBle.Items.AddRange(new object[] {
            "Выкл",
            "Вкл"});
            this.cbBle.Location = new System.Drawing.Point(34, 3);
            this.cbBle.Name = "cbBle";
            this.cbBle.Size = new System.Drawing.Size(50, 21);
            this.cbBle.TabIndex = 16;
            this.cbBle.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // labelBLE
            // 
            this.labelBLE.AutoSize = true;
            this.labelBLE.Location = new System.Drawing.Point(2, 7);
            this.labelBLE.Name = "labelBLE";
            this.labelBLE.Size = new System.Drawing.Size(30, 13);
            this.labelBLE.TabIndex = 11;
            this.labelBLE.Text = "BLE:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(13, 55);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(67, 13);
            this.label24.TabIndex = 19;
            this.label24.Text = "Версия FW:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_swdat
            // 
            this.label_swdat.AutoSize = true;
            this.label_swdat.Location = new System.Drawing.Point(86, 55);
            this.label_swdat.Name = "label_swdat";
            this.label_swdat.Size = new System.Drawing.Size(16, 13);
            this.label_swdat.TabIndex = 20;
            this.label_swdat.Text = "---";
            this.label_swdat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_write_connections
            // 
            this.btn_write_connections.Image = global::ConfiguratorDGSLight.Properties.Resources.media_burn;
            this.btn_write_connections.Location = new System.Drawing.Point(363, 46);
            this.btn_write_connections.Name = "btn_write_connections";
            this.btn_write_connections.Size = new System.Drawing.Size(111, 30);
            this.btn_write_connections.TabIndex = 18;
            this.btn_write_connections.Text = "Записать";
            this.btn_write_connections.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_write_connections.UseVisualStyleBackColor = true;
            this.btn_write_connections.Click += new System.EventHandler(this.btn_write_connections_Click);
            // 
            // COM_numericUpDown_hart_address
            // 
            this.COM_numericUpDown_hart_address.Location = new System.Drawing.Point(302, 51);
            this.COM_numericUpDown_hart_address.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.COM_numericUpDown_hart_address.Name = "COM_numericUpDown_hart_address";
            this.COM_numericUpDown_hart_address.Size = new System.Drawing.Size(55, 20);
            this.COM_numericUpDown_hart_address.TabIndex = 13;
            this.COM_numericUpDown_hart_address.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(260, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "HART:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Modbus:";
            // 
            // COM_numericUpDown_modbus_address
            // 
            this.COM_numericUpDown_modbus_address.Location = new System.Drawing.Point(67, 19);
            this.COM_numericUpDown_modbus_address.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.COM_numericUpDown_modbus_address.Name = "COM_numericUpDown_modbus_address";
            this.COM_numericUpDown_modbus_address.Size = new System.Drawing.Size(49, 20);
            this.COM_numericUpDown_modbus_address.TabIndex = 14;
            this.COM_numericUpDown_modbus_address.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Скорость:";
            // 
            // COM_comboBox_portspeed
            // 
            this.COM_comboBox_portspeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_comboBox_portspeed.FormattingEnabled = true;
            this.COM_comboBox_portspeed.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.COM_comboBox_portspeed.Location = new System.Drawing.Point(179, 18);
            this.COM_comboBox_portspeed.Name = "COM_comboBox_portspeed";
            this.COM_comboBox_portspeed.Size = new System.Drawing.Size(71, 21);
            this.COM_comboBox_portspeed.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(265, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Четн:";
            // 
            // COM_comboBox_parity
            // 
            this.COM_comboBox_parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_comboBox_parity.FormattingEnabled = true;
            this.COM_comboBox_parity.Items.AddRange(new object[] {
            "Нет",
            "Нечен",
            "Четн"});
            this.COM_comboBox_parity.Location = new System.Drawing.Point(302, 18);
            this.COM_comboBox_parity.Name = "COM_comboBox_parity";
            this.COM_comboBox_parity.Size = new System.Drawing.Size(55, 21);
            this.COM_comboBox_parity.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(366, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Стоп-бит:";
            // 
            // COM_comboBox_sbits
            // 
            this.COM_comboBox_sbits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.COM_comboBox_sbits.FormattingEnabled = true;
            this.COM_comboBox_sbits.Items.AddRange(new object[] {
            "1",
            "2"});
            this.COM_comboBox_sbits.Location = new System.Drawing.Point(423, 18);
            this.COM_comboBox_sbits.Name = "COM_comboBox_sbits";
            this.COM_comboBox_sbits.Size = new System.Drawing.Size(51, 21);
            this.COM_comboBox_sbits.TabIndex = 17;
            // 
            // groupBox_params
            // 
            this.groupBox_params.AutoSize = true;
            this.groupBox_params.Controls.Add(this.pan_I_avr);
            this.groupBox_params.Controls.Add(this.top_tok);
            this.groupBox_params.Controls.Add(this.Lite_comboBox_limit2);
            this.groupBox_params.Controls.Add(this.Lite_comboBox_limit1);
            this.groupBox_params.Controls.Add(this.label_gas_unit_7);
            this.groupBox_params.Controls.Add(this.label_gas_unit_8);
            this.groupBox_params.Controls.Add(this.label_gas_unit_6);
            this.groupBox_params.Controls.Add(this.label32);
            this.groupBox_params.Controls.Add(this.label_gas_unit_4);
            this.groupBox_params.Controls.Add(this.label11);
            this.groupBox_params.Controls.Add(this.label7);
            this.groupBox_params.Controls.Add(this.label13);
            this.groupBox_params.Controls.Add(this.label15);
            this.groupBox_params.Controls.Add(this.label17);
            this.groupBox_params.Controls.Add(this.label21);
            this.groupBox_params.Controls.Add(this.label19);
            this.groupBox_params.Controls.Add(this.label16);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_deadzone);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_timelimit2);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_MagCalib);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_hist2);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_limit2);
            this.groupBox_params.Controls.Add(this.Lite_textBox_serial);
            this.groupBox_params.Controls.Add(this.btn_write_serial);
            this.groupBox_params.Controls.Add(this.label14);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_limit1);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_hist1);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_timelimit1);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_I_service);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_I_init);
            this.groupBox_params.Controls.Add(this.label_gas_unit_3);
            this.groupBox_params.Controls.Add(this.label_gas_unit_5);
            this.groupBox_params.Controls.Add(this.label4);
            this.groupBox_params.Controls.Add(this.label22);
            this.groupBox_params.Controls.Add(this.label34);
            this.groupBox_params.Controls.Add(this.label33);
            this.groupBox_params.Controls.Add(this.Lite_numericUpDown_timereset);
            this.groupBox_params.Controls.Add(this.label18);
            this.groupBox_params.Controls.Add(this.label10);
            this.groupBox_params.Controls.Add(this.label12);
            this.groupBox_params.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_params.Location = new System.Drawing.Point(0, 173);
            this.groupBox_params.Name = "groupBox_params";
            this.groupBox_params.Size = new System.Drawing.Size(486, 239);
            this.groupBox_params.TabIndex = 10;
            this.groupBox_params.TabStop = false;
            this.groupBox_params.Text = "Параметры";
            // 
            // pan_I_avr
            // 
            this.pan_I_avr.Controls.Add(this.Lite_numericUpDown_scale_coeff);
            this.pan_I_avr.Controls.Add(this.label38);
            this.pan_I_avr.Controls.Add(this.label20);
            this.pan_I_avr.Location = new System.Drawing.Point(20, 195);
            this.pan_I_avr.Name = "pan_I_avr";
            this.pan_I_avr.Size = new System.Drawing.Size(216, 25);
            this.pan_I_avr.TabIndex = 10;
            // 
            // Lite_numericUpDown_scale_coeff
            // 
            this.Lite_numericUpDown_scale_coeff.DecimalPlaces = 2;
            this.Lite_numericUpDown_scale_coeff.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_scale_coeff.Location = new System.Drawing.Point(97, 3);
            this.Lite_numericUpDown_scale_coeff.Name = "Lite_numericUpDown_scale_coeff";
            this.Lite_numericUpDown_scale_coeff.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_scale_coeff.TabIndex = 2;
            this.Lite_numericUpDown_scale_coeff.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(184, 5);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(22, 13);
            this.label38.TabIndex = 0;
            this.label38.Text = "мА";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(1, 6);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(95, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "I в авар. режиме:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // top_tok
            // 
            this.top_tok.BackColor = System.Drawing.Color.Transparent;
            this.top_tok.Controls.Add(this.label36);
            this.top_tok.Controls.Add(this.label23);
            this.top_tok.Controls.Add(this.numUD_Range_mass_unit);
            this.top_tok.Controls.Add(this.label35);
            this.top_tok.Controls.Add(this.Lite_numericUpDown_point_20mA);
            this.top_tok.Controls.Add(this.label_gas_unit_9);
            this.top_tok.Location = new System.Drawing.Point(240, 168);
            this.top_tok.Name = "top_tok";
            this.top_tok.Size = new System.Drawing.Size(246, 51);
            this.top_tok.TabIndex = 9;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(0, 30);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(111, 13);
            this.label36.TabIndex = 0;
            this.label36.Text = "Диапазон масс. ед.:";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(7, 7);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(104, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Привязка т. 20 мА:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numUD_Range_mass_unit
            // 
            this.numUD_Range_mass_unit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.numUD_Range_mass_unit.Location = new System.Drawing.Point(114, 27);
            this.numUD_Range_mass_unit.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numUD_Range_mass_unit.Name = "numUD_Range_mass_unit";
            this.numUD_Range_mass_unit.Size = new System.Drawing.Size(85, 21);
            this.numUD_Range_mass_unit.TabIndex = 1;
            this.numUD_Range_mass_unit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numUD_Range_mass_unit.Click += new System.EventHandler(this.numUD_Range_mass_unit_Click);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(201, 29);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(39, 13);
            this.label35.TabIndex = 0;
            this.label35.Text = "мг/м3";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lite_numericUpDown_point_20mA
            // 
            this.Lite_numericUpDown_point_20mA.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_point_20mA.Location = new System.Drawing.Point(114, 3);
            this.Lite_numericUpDown_point_20mA.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.Lite_numericUpDown_point_20mA.Name = "Lite_numericUpDown_point_20mA";
            this.Lite_numericUpDown_point_20mA.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_point_20mA.TabIndex = 1;
            this.Lite_numericUpDown_point_20mA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_gas_unit_9
            // 
            this.label_gas_unit_9.AutoSize = true;
            this.label_gas_unit_9.Location = new System.Drawing.Point(200, 5);
            this.label_gas_unit_9.Name = "label_gas_unit_9";
            this.label_gas_unit_9.Size = new System.Drawing.Size(16, 13);
            this.label_gas_unit_9.TabIndex = 0;
            this.label_gas_unit_9.Text = "---";
            this.label_gas_unit_9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lite_comboBox_limit2
            // 
            this.Lite_comboBox_limit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Lite_comboBox_limit2.DropDownWidth = 90;
            this.Lite_comboBox_limit2.FormattingEnabled = true;
            this.Lite_comboBox_limit2.Items.AddRange(new object[] {
            ">(превышение)",
            "<(понижение)"});
            this.Lite_comboBox_limit2.Location = new System.Drawing.Point(354, 46);
            this.Lite_comboBox_limit2.Name = "Lite_comboBox_limit2";
            this.Lite_comboBox_limit2.Size = new System.Drawing.Size(29, 21);
            this.Lite_comboBox_limit2.TabIndex = 8;
            // 
            // Lite_comboBox_limit1
            // 
            this.Lite_comboBox_limit1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Lite_comboBox_limit1.DropDownWidth = 90;
            this.Lite_comboBox_limit1.FormattingEnabled = true;
            this.Lite_comboBox_limit1.Items.AddRange(new object[] {
            ">(превышение)",
            "<(понижение)"});
            this.Lite_comboBox_limit1.Location = new System.Drawing.Point(117, 46);
            this.Lite_comboBox_limit1.Name = "Lite_comboBox_limit1";
            this.Lite_comboBox_limit1.Size = new System.Drawing.Size(29, 21);
            this.Lite_comboBox_limit1.TabIndex = 8;
            // 
            // label_gas_unit_7
            // 
            this.label_gas_unit_7.AutoSize = true;
            this.label_gas_unit_7.Location = new System.Drawing.Point(441, 124);
            this.label_gas_unit_7.Name = "label_gas_unit_7";
            this.label_gas_unit_7.Size = new System.Drawing.Size(16, 13);
            this.label_gas_unit_7.TabIndex = 0;
            this.label_gas_unit_7.Text = "---";
            this.label_gas_unit_7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_gas_unit_8
            // 
            this.label_gas_unit_8.AutoSize = true;
            this.label_gas_unit_8.Location = new System.Drawing.Point(441, 149);
            this.label_gas_unit_8.Name = "label_gas_unit_8";
            this.label_gas_unit_8.Size = new System.Drawing.Size(16, 13);
            this.label_gas_unit_8.TabIndex = 0;
            this.label_gas_unit_8.Text = "---";
            this.label_gas_unit_8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_gas_unit_6
            // 
            this.label_gas_unit_6.AutoSize = true;
            this.label_gas_unit_6.Location = new System.Drawing.Point(441, 74);
            this.label_gas_unit_6.Name = "label_gas_unit_6";
            this.label_gas_unit_6.Size = new System.Drawing.Size(16, 13);
            this.label_gas_unit_6.TabIndex = 0;
            this.label_gas_unit_6.Text = "---";
            this.label_gas_unit_6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(442, 99);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(25, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "сек";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_gas_unit_4
            // 
            this.label_gas_unit_4.AutoSize = true;
            this.label_gas_unit_4.Location = new System.Drawing.Point(441, 49);
            this.label_gas_unit_4.Name = "label_gas_unit_4";
            this.label_gas_unit_4.Size = new System.Drawing.Size(16, 13);
            this.label_gas_unit_4.TabIndex = 0;
            this.label_gas_unit_4.Text = "---";
            this.label_gas_unit_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(301, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Порог 2:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(247, 149);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(104, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Магнитная  калиб.:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(273, 74);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(78, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Гистерезис 2:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(241, 99);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(108, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Задержка порога 2:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(1, 149);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(115, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "I при инициализации:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(37, 21);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(79, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Заводской №:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(270, 125);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(81, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Мертвая зона:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(21, 124);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "T сброса аварии:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lite_numericUpDown_deadzone
            // 
            this.Lite_numericUpDown_deadzone.DecimalPlaces = 2;
            this.Lite_numericUpDown_deadzone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_deadzone.Location = new System.Drawing.Point(354, 121);
            this.Lite_numericUpDown_deadzone.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_deadzone.Name = "Lite_numericUpDown_deadzone";
            this.Lite_numericUpDown_deadzone.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_deadzone.TabIndex = 1;
            this.Lite_numericUpDown_deadzone.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_timelimit2
            // 
            this.Lite_numericUpDown_timelimit2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_timelimit2.Location = new System.Drawing.Point(354, 96);
            this.Lite_numericUpDown_timelimit2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_timelimit2.Minimum = new decimal(new int[] {
            65535,
            0,
            0,
            -2147483648});
            this.Lite_numericUpDown_timelimit2.Name = "Lite_numericUpDown_timelimit2";
            this.Lite_numericUpDown_timelimit2.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_timelimit2.TabIndex = 1;
            this.Lite_numericUpDown_timelimit2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_MagCalib
            // 
            this.Lite_numericUpDown_MagCalib.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_MagCalib.Location = new System.Drawing.Point(354, 146);
            this.Lite_numericUpDown_MagCalib.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_MagCalib.Name = "Lite_numericUpDown_MagCalib";
            this.Lite_numericUpDown_MagCalib.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_MagCalib.TabIndex = 1;
            this.Lite_numericUpDown_MagCalib.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_hist2
            // 
            this.Lite_numericUpDown_hist2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_hist2.Location = new System.Drawing.Point(354, 71);
            this.Lite_numericUpDown_hist2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.Lite_numericUpDown_hist2.Name = "Lite_numericUpDown_hist2";
            this.Lite_numericUpDown_hist2.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_hist2.TabIndex = 1;
            this.Lite_numericUpDown_hist2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_limit2
            // 
            this.Lite_numericUpDown_limit2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_limit2.Location = new System.Drawing.Point(385, 46);
            this.Lite_numericUpDown_limit2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_limit2.Minimum = new decimal(new int[] {
            65535,
            0,
            0,
            -2147483648});
            this.Lite_numericUpDown_limit2.Name = "Lite_numericUpDown_limit2";
            this.Lite_numericUpDown_limit2.Size = new System.Drawing.Size(54, 21);
            this.Lite_numericUpDown_limit2.TabIndex = 1;
            this.Lite_numericUpDown_limit2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Lite_textBox_serial
            // 
            this.Lite_textBox_serial.Enabled = false;
            this.Lite_textBox_serial.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_textBox_serial.Location = new System.Drawing.Point(117, 14);
            this.Lite_textBox_serial.MaxLength = 20;
            this.Lite_textBox_serial.Name = "Lite_textBox_serial";
            this.Lite_textBox_serial.Size = new System.Drawing.Size(232, 26);
            this.Lite_textBox_serial.TabIndex = 1;
            this.Lite_textBox_serial.Text = "0";
            this.Lite_textBox_serial.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Lite_textBox_serial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Lite_textBox_serial_KeyPress);
            // 
            // btn_write_serial
            // 
            this.btn_write_serial.Image = global::ConfiguratorDGSLight.Properties.Resources.media_burn;
            this.btn_write_serial.Location = new System.Drawing.Point(354, 13);
            this.btn_write_serial.Name = "btn_write_serial";
            this.btn_write_serial.Size = new System.Drawing.Size(111, 29);
            this.btn_write_serial.TabIndex = 7;
            this.btn_write_serial.Text = "Записать";
            this.btn_write_serial.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_write_serial.UseVisualStyleBackColor = true;
            this.btn_write_serial.Click += new System.EventHandler(this.btn_write_serial_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 99);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(108, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Задержка порога 1:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lite_numericUpDown_limit1
            // 
            this.Lite_numericUpDown_limit1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_limit1.Location = new System.Drawing.Point(148, 46);
            this.Lite_numericUpDown_limit1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_limit1.Minimum = new decimal(new int[] {
            65535,
            0,
            0,
            -2147483648});
            this.Lite_numericUpDown_limit1.Name = "Lite_numericUpDown_limit1";
            this.Lite_numericUpDown_limit1.Size = new System.Drawing.Size(54, 21);
            this.Lite_numericUpDown_limit1.TabIndex = 1;
            this.Lite_numericUpDown_limit1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Lite_numericUpDown_limit1.ThousandsSeparator = true;
            // 
            // Lite_numericUpDown_hist1
            // 
            this.Lite_numericUpDown_hist1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_hist1.Location = new System.Drawing.Point(117, 71);
            this.Lite_numericUpDown_hist1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.Lite_numericUpDown_hist1.Name = "Lite_numericUpDown_hist1";
            this.Lite_numericUpDown_hist1.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_hist1.TabIndex = 1;
            this.Lite_numericUpDown_hist1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_timelimit1
            // 
            this.Lite_numericUpDown_timelimit1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_timelimit1.Location = new System.Drawing.Point(117, 96);
            this.Lite_numericUpDown_timelimit1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_timelimit1.Minimum = new decimal(new int[] {
            65535,
            0,
            0,
            -2147483648});
            this.Lite_numericUpDown_timelimit1.Name = "Lite_numericUpDown_timelimit1";
            this.Lite_numericUpDown_timelimit1.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_timelimit1.TabIndex = 1;
            this.Lite_numericUpDown_timelimit1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_I_service
            // 
            this.Lite_numericUpDown_I_service.DecimalPlaces = 2;
            this.Lite_numericUpDown_I_service.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_I_service.Location = new System.Drawing.Point(117, 171);
            this.Lite_numericUpDown_I_service.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_I_service.Minimum = new decimal(new int[] {
            65535,
            0,
            0,
            -2147483648});
            this.Lite_numericUpDown_I_service.Name = "Lite_numericUpDown_I_service";
            this.Lite_numericUpDown_I_service.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_I_service.TabIndex = 1;
            this.Lite_numericUpDown_I_service.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Lite_numericUpDown_I_init
            // 
            this.Lite_numericUpDown_I_init.DecimalPlaces = 2;
            this.Lite_numericUpDown_I_init.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_I_init.Location = new System.Drawing.Point(117, 146);
            this.Lite_numericUpDown_I_init.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_I_init.Minimum = new decimal(new int[] {
            65535,
            0,
            0,
            -2147483648});
            this.Lite_numericUpDown_I_init.Name = "Lite_numericUpDown_I_init";
            this.Lite_numericUpDown_I_init.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_I_init.TabIndex = 1;
            this.Lite_numericUpDown_I_init.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_gas_unit_3
            // 
            this.label_gas_unit_3.AutoSize = true;
            this.label_gas_unit_3.Location = new System.Drawing.Point(204, 49);
            this.label_gas_unit_3.Name = "label_gas_unit_3";
            this.label_gas_unit_3.Size = new System.Drawing.Size(16, 13);
            this.label_gas_unit_3.TabIndex = 0;
            this.label_gas_unit_3.Text = "---";
            this.label_gas_unit_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_gas_unit_5
            // 
            this.label_gas_unit_5.AutoSize = true;
            this.label_gas_unit_5.Location = new System.Drawing.Point(204, 74);
            this.label_gas_unit_5.Name = "label_gas_unit_5";
            this.label_gas_unit_5.Size = new System.Drawing.Size(16, 13);
            this.label_gas_unit_5.TabIndex = 0;
            this.label_gas_unit_5.Text = "---";
            this.label_gas_unit_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(204, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "сек";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(204, 124);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(25, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "сек";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(204, 174);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(22, 13);
            this.label34.TabIndex = 0;
            this.label34.Text = "мА";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(204, 149);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(22, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "мА";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lite_numericUpDown_timereset
            // 
            this.Lite_numericUpDown_timereset.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Lite_numericUpDown_timereset.Location = new System.Drawing.Point(117, 121);
            this.Lite_numericUpDown_timereset.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Lite_numericUpDown_timereset.Minimum = new decimal(new int[] {
            65535,
            0,
            0,
            -2147483648});
            this.Lite_numericUpDown_timereset.Name = "Lite_numericUpDown_timereset";
            this.Lite_numericUpDown_timereset.Size = new System.Drawing.Size(85, 21);
            this.Lite_numericUpDown_timereset.TabIndex = 1;
            this.Lite_numericUpDown_timereset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(9, 174);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(107, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "I в сервис. режиме:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(67, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Порог 1:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(38, 74);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(78, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Гистерезис 1:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox_Unit
            // 
            this.groupBox_Unit.AutoSize = true;
            this.groupBox_Unit.Controls.Add(this.pnlDiskretMg);
            this.groupBox_Unit.Controls.Add(this.panel2);
            this.groupBox_Unit.Controls.Add(this.label26);
            this.groupBox_Unit.Controls.Add(this.panel1);
            this.groupBox_Unit.Controls.Add(this.label29);
            this.groupBox_Unit.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_Unit.Location = new System.Drawing.Point(0, 412);
            this.groupBox_Unit.Name = "groupBox_Unit";
            this.groupBox_Unit.Size = new System.Drawing.Size(486, 106);
            this.groupBox_Unit.TabIndex = 14;
            this.groupBox_Unit.TabStop = false;
            this.groupBox_Unit.Text = "Единицы измерения";
            this.groupBox_Unit.Visible = false;
            this.groupBox_Unit.Enter += new System.EventHandler(this.groupBox_Unit_Enter);
            // 
            // pnlDiskretMg
            // 
            this.pnlDiskretMg.Controls.Add(this.label27);
            this.pnlDiskretMg.Controls.Add(this.num_DiskretMG);
            this.pnlDiskretMg.Location = new System.Drawing.Point(30, 67);
            this.pnlDiskretMg.Name = "pnlDiskretMg";
            this.pnlDiskretMg.Size = new System.Drawing.Size(412, 20);
            this.pnlDiskretMg.TabIndex = 11;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(3, 3);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(142, 13);
            this.label27.TabIndex = 9;
            this.label27.Text = "Дискретность для мг./м3:";
            this.label27.Click += new System.EventHandler(this.label27_Click);
            // 
            // num_DiskretMG
            // 
            this.num_DiskretMG.Location = new System.Drawing.Point(229, 0);
            this.num_DiskretMG.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.num_DiskretMG.Name = "num_DiskretMG";
            this.num_DiskretMG.Size = new System.Drawing.Size(41, 20);
            this.num_DiskretMG.TabIndex = 10;
            this.num_DiskretMG.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbDoubleUnit);
            this.panel2.Controls.Add(this.rbOneUnit);
            this.panel2.Location = new System.Drawing.Point(257, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(184, 25);
            this.panel2.TabIndex = 8;
            // 
            // rbDoubleUnit
            // 
            this.rbDoubleUnit.AutoSize = true;
            this.rbDoubleUnit.Location = new System.Drawing.Point(114, 4);
            this.rbDoubleUnit.Name = "rbDoubleUnit";
            this.rbDoubleUnit.Size = new System.Drawing.Size(67, 17);
            this.rbDoubleUnit.TabIndex = 0;
            this.rbDoubleUnit.TabStop = true;
            this.rbDoubleUnit.Text = "двойной";
            this.rbDoubleUnit.UseVisualStyleBackColor = true;
            // 
            // rbOneUnit
            // 
            this.rbOneUnit.AutoSize = true;
            this.rbOneUnit.Location = new System.Drawing.Point(8, 4);
            this.rbOneUnit.Name = "rbOneUnit";
            this.rbOneUnit.Size = new System.Drawing.Size(80, 17);
            this.rbOneUnit.TabIndex = 0;
            this.rbOneUnit.TabStop = true;
            this.rbOneUnit.Text = "одиночный";
            this.rbOneUnit.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(34, 46);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(207, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Режим отобажения единиц измерения:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label26.Click += new System.EventHandler(this.label26_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbGaz_Unit);
            this.panel1.Controls.Add(this.rbMgUnit);
            this.panel1.Location = new System.Drawing.Point(257, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(184, 25);
            this.panel1.TabIndex = 8;
            // 
            // rbGaz_Unit
            // 
            this.rbGaz_Unit.AutoSize = true;
            this.rbGaz_Unit.Location = new System.Drawing.Point(114, 3);
            this.rbGaz_Unit.Name = "rbGaz_Unit";
            this.rbGaz_Unit.Size = new System.Drawing.Size(34, 17);
            this.rbGaz_Unit.TabIndex = 0;
            this.rbGaz_Unit.TabStop = true;
            this.rbGaz_Unit.Text = "---";
            this.rbGaz_Unit.UseVisualStyleBackColor = true;
            // 
            // rbMgUnit
            // 
            this.rbMgUnit.AutoSize = true;
            this.rbMgUnit.Location = new System.Drawing.Point(8, 4);
            this.rbMgUnit.Name = "rbMgUnit";
            this.rbMgUnit.Size = new System.Drawing.Size(57, 17);
            this.rbMgUnit.TabIndex = 0;
            this.rbMgUnit.TabStop = true;
            this.rbMgUnit.Text = "мг/м3";
            this.rbMgUnit.UseVisualStyleBackColor = true;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(35, 23);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(164, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "Основная единица измерения:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_ff_write
            // 
            this.btn_ff_write.Image = global::ConfiguratorDGSLight.Properties.Resources.ff;
            this.btn_ff_write.Location = new System.Drawing.Point(143, 4);
            this.btn_ff_write.Name = "btn_ff_write";
            this.btn_ff_write.Size = new System.Drawing.Size(191, 31);
            this.btn_ff_write.TabIndex = 7;
            this.btn_ff_write.Text = "Широковещательная запись";
            this.btn_ff_write.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_ff_write.UseVisualStyleBackColor = true;
            this.btn_ff_write.Visible = false;
            this.btn_ff_write.Click += new System.EventHandler(this.btn_ff_write_Click);
            // 
            // btn_write_param
            // 
            this.btn_write_param.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_write_param.Image = global::ConfiguratorDGSLight.Properties.Resources.media_burn;
            this.btn_write_param.Location = new System.Drawing.Point(352, 4);
            this.btn_write_param.Name = "btn_write_param";
            this.btn_write_param.Size = new System.Drawing.Size(108, 31);
            this.btn_write_param.TabIndex = 15;
            this.btn_write_param.Text = "Записать";
            this.btn_write_param.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_write_param.UseVisualStyleBackColor = true;
            this.btn_write_param.Click += new System.EventHandler(this.btn_write_param_Click);
            // 
            // textBox_logs
            // 
            this.textBox_logs.BackColor = System.Drawing.Color.White;
            this.textBox_logs.ContextMenuStrip = this.contextMenuStrip1;
            this.textBox_logs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_logs.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_logs.Location = new System.Drawing.Point(0, 673);
            this.textBox_logs.Name = "textBox_logs";
            this.textBox_logs.ReadOnly = true;
            this.textBox_logs.Size = new System.Drawing.Size(486, 122);
            this.textBox_logs.TabIndex = 11;
            this.textBox_logs.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctx_menu_clear});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(127, 26);
            // 
            // ctx_menu_clear
            // 
            this.ctx_menu_clear.Name = "ctx_menu_clear";
            this.ctx_menu_clear.Size = new System.Drawing.Size(126, 22);
            this.ctx_menu_clear.Text = "Очистить";
            this.ctx_menu_clear.Click += new System.EventHandler(this.ctx_menu_clear_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_led,
            this.toolStripStatusLabel_message,
            this.toolStripStatusLabel_current_com});
            this.statusStrip1.Location = new System.Drawing.Point(0, 773);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(486, 22);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_led
            // 
            this.toolStripStatusLabel_led.Image = global::ConfiguratorDGSLight.Properties.Resources.icon_led_off;
            this.toolStripStatusLabel_led.Name = "toolStripStatusLabel_led";
            this.toolStripStatusLabel_led.Size = new System.Drawing.Size(72, 17);
            this.toolStripStatusLabel_led.Text = "СТАТУС: ";
            // 
            // toolStripStatusLabel_message
            // 
            this.toolStripStatusLabel_message.Name = "toolStripStatusLabel_message";
            this.toolStripStatusLabel_message.Size = new System.Drawing.Size(353, 17);
            this.toolStripStatusLabel_message.Spring = true;
            this.toolStripStatusLabel_message.Text = "Не подключено";
            this.toolStripStatusLabel_message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel_current_com
            // 
            this.toolStripStatusLabel_current_com.Name = "toolStripStatusLabel_current_com";
            this.toolStripStatusLabel_current_com.Size = new System.Drawing.Size(46, 17);
            this.toolStripStatusLabel_current_com.Text = "Порт: -";
            this.toolStripStatusLabel_current_com.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // backWork
            // 
            this.backWork.WorkerReportsProgress = true;
            this.backWork.WorkerSupportsCancellation = true;
            this.backWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backWork_DoWork);
            this.backWork.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backWork_ProgressChanged);
            this.backWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backWork_RunWorkerCompleted);
            // 
            // groupBox_info
            // 
            this.groupBox_info.Controls.Add(this.tbHWdat);
            this.groupBox_info.Controls.Add(this.label25);
            this.groupBox_info.Controls.Add(this.button1);
            this.groupBox_info.Controls.Add(this.label9);
            this.groupBox_info.Controls.Add(this.label8);
            this.groupBox_info.Controls.Add(this.label_swsens);
            this.groupBox_info.Controls.Add(this.label_hwsens);
            this.groupBox_info.Controls.Add(this.label_hwdat);
            this.groupBox_info.Location = new System.Drawing.Point(484, 556);
            this.groupBox_info.Name = "groupBox_info";
            this.groupBox_info.Size = new System.Drawing.Size(10, 10);
            this.groupBox_info.TabIndex = 13;
            this.groupBox_info.TabStop = false;
            this.groupBox_info.Text = "Информация";
            this.groupBox_info.Visible = false;
            // 
            // tbHWdat
            // 
            this.tbHWdat.Location = new System.Drawing.Point(168, 23);
            this.tbHWdat.Mask = "0.00.00";
            this.tbHWdat.Name = "tbHWdat";
            this.tbHWdat.Size = new System.Drawing.Size(71, 20);
            this.tbHWdat.TabIndex = 8;
            this.tbHWdat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbHWdat.Visible = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(247, 51);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(111, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Версия ПО сенсора:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button1
            // 
            this.button1.Image = global::ConfiguratorDGSLight.Properties.Resources.media_burn;
            this.button1.Location = new System.Drawing.Point(368, 68);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(108, 30);
            this.button1.TabIndex = 7;
            this.button1.Text = "Записать";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(154, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Аппаратная версия сенсора:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(152, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Аппаратная версия датчика:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_swsens
            // 
            this.label_swsens.AutoSize = true;
            this.label_swsens.Location = new System.Drawing.Point(382, 51);
            this.label_swsens.Name = "label_swsens";
            this.label_swsens.Size = new System.Drawing.Size(16, 13);
            this.label_swsens.TabIndex = 0;
            this.label_swsens.Text = "---";
            this.label_swsens.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_hwsens
            // 
            this.label_hwsens.Location = new System.Drawing.Point(167, 51);
            this.label_hwsens.Name = "label_hwsens";
            this.label_hwsens.Size = new System.Drawing.Size(69, 13);
            this.label_hwsens.TabIndex = 0;
            this.label_hwsens.Text = "---";
            this.label_hwsens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_hwdat
            // 
            this.label_hwdat.Location = new System.Drawing.Point(167, 26);
            this.label_hwdat.Name = "label_hwdat";
            this.label_hwdat.Size = new System.Drawing.Size(69, 13);
            this.label_hwdat.TabIndex = 0;
            this.label_hwdat.Text = "---";
            this.label_hwdat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_hwdat.DoubleClick += new System.EventHandler(this.label_hwdat_DoubleClick);
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tb_settings,
            this.toolStripSeparator6,
            this.tb_modbus_id_save,
            this.tool_textbox_modbus_id,
            this.toolStripLabel1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 46);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip2.Size = new System.Drawing.Size(486, 32);
            this.toolStrip2.TabIndex = 14;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tb_settings
            // 
            this.tb_settings.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tb_settings.AutoSize = false;
            this.tb_settings.Image = ((System.Drawing.Image)(resources.GetObject("tb_settings.Image")));
            this.tb_settings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tb_settings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_settings.Name = "tb_settings";
            this.tb_settings.Size = new System.Drawing.Size(70, 40);
            this.tb_settings.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tb_settings.Click += new System.EventHandler(this.tb_settings_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 32);
            // 
            // tb_modbus_id_save
            // 
            this.tb_modbus_id_save.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tb_modbus_id_save.Image = ((System.Drawing.Image)(resources.GetObject("tb_modbus_id_save.Image")));
            this.tb_modbus_id_save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tb_modbus_id_save.Name = "tb_modbus_id_save";
            this.tb_modbus_id_save.Size = new System.Drawing.Size(43, 29);
            this.tb_modbus_id_save.Text = "ОК";
            this.tb_modbus_id_save.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tb_modbus_id_save.Click += new System.EventHandler(this.tb_modbus_id_save_Click);
            // 
            // tool_textbox_modbus_id
            // 
            this.tool_textbox_modbus_id.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tool_textbox_modbus_id.Name = "tool_textbox_modbus_id";
            this.tool_textbox_modbus_id.Size = new System.Drawing.Size(70, 32);
            this.tool_textbox_modbus_id.Text = "0";
            this.tool_textbox_modbus_id.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tool_textbox_modbus_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tool_textbox_modbus_id_KeyDown);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(68, 29);
            this.toolStripLabel1.Text = "Адрес ДГС:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btn_ff_write);
            this.panel3.Controls.Add(this.btn_write_param);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 518);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(486, 40);
            this.panel3.TabIndex = 9;
            // 
            // groupBox_mod2
            // 
            this.groupBox_mod2.AutoSize = true;
            this.groupBox_mod2.Controls.Add(this.label30);
            this.groupBox_mod2.Controls.Add(this.label28);
            this.groupBox_mod2.Controls.Add(this.nudRange);
            this.groupBox_mod2.Controls.Add(this.nudDiscret);
            this.groupBox_mod2.Controls.Add(this.l_mod2_unit);
            this.groupBox_mod2.Controls.Add(this.button2);
            this.groupBox_mod2.Controls.Add(this.panel6);
            this.groupBox_mod2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_mod2.Location = new System.Drawing.Point(0, 558);
            this.groupBox_mod2.Name = "groupBox_mod2";
            this.groupBox_mod2.Size = new System.Drawing.Size(486, 115);
            this.groupBox_mod2.TabIndex = 15;
            this.groupBox_mod2.TabStop = false;
            this.groupBox_mod2.Text = "Дополнительные параметры";
            this.groupBox_mod2.Visible = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(211, 45);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(140, 13);
            this.label30.TabIndex = 9;
            this.label30.Text = "Отображаемый диапазон:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 45);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(124, 13);
            this.label28.TabIndex = 9;
            this.label28.Text = "Знаков после запятой:";
            // 
            // nudRange
            // 
            this.nudRange.Location = new System.Drawing.Point(353, 41);
            this.nudRange.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudRange.Name = "nudRange";
            this.nudRange.Size = new System.Drawing.Size(81, 20);
            this.nudRange.TabIndex = 10;
            this.nudRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nudDiscret
            // 
            this.nudDiscret.Location = new System.Drawing.Point(143, 41);
            this.nudDiscret.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nudDiscret.Name = "nudDiscret";
            this.nudDiscret.Size = new System.Drawing.Size(59, 20);
            this.nudDiscret.TabIndex = 10;
            this.nudDiscret.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudDiscret.ValueChanged += new System.EventHandler(this.nudDiscret_ValueChanged);
            // 
            // l_mod2_unit
            // 
            this.l_mod2_unit.AutoSize = true;
            this.l_mod2_unit.Location = new System.Drawing.Point(440, 45);
            this.l_mod2_unit.Name = "l_mod2_unit";
            this.l_mod2_unit.Size = new System.Drawing.Size(16, 13);
            this.l_mod2_unit.TabIndex = 0;
            this.l_mod2_unit.Text = "---";
            this.l_mod2_unit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button2
            // 
            this.button2.Image = global::ConfiguratorDGSLight.Properties.Resources.media_burn;
            this.button2.Location = new System.Drawing.Point(352, 67);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(107, 29);
            this.button2.TabIndex = 12;
            this.button2.Text = "Применить";
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.rbVol);
            this.panel6.Controls.Add(this.rbLel);
            this.panel6.Controls.Add(this.label31);
            this.panel6.Location = new System.Drawing.Point(16, 14);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(454, 25);
            this.panel6.TabIndex = 8;
            // 
            // rbVol
            // 
            this.rbVol.AutoSize = true;
            this.rbVol.Location = new System.Drawing.Point(337, 4);
            this.rbVol.Name = "rbVol";
            this.rbVol.Size = new System.Drawing.Size(107, 17);
            this.rbVol.TabIndex = 0;
            this.rbVol.Text = "Объемные доли";
            this.rbVol.UseVisualStyleBackColor = true;
            this.rbVol.CheckedChanged += new System.EventHandler(this.rbVol_CheckedChanged);
            // 
            // rbLel
            // 
            this.rbLel.AutoSize = true;
            this.rbLel.Checked = true;
            this.rbLel.Location = new System.Drawing.Point(198, 4);
            this.rbLel.Name = "rbLel";
            this.rbLel.Size = new System.Drawing.Size(63, 17);
            this.rbLel.TabIndex = 0;
            this.rbLel.TabStop = true;
            this.rbLel.Text = "%НКПР";
            this.rbLel.UseVisualStyleBackColor = true;
            this.rbLel.CheckedChanged += new System.EventHandler(this.rbLel_CheckedChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(81, 6);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(112, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "Единица измерения:";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(827, 795);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.textBox_logs);
            this.Controls.Add(this.groupBox_mod2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupBox_Unit);
            this.Controls.Add(this.groupBox_params);
            this.Controls.Add(this.groupBox_com);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupBox_info);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormMainView";
            this.Text = "Конфигуратор ДГС. Версия 2.66";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainView_FormClosing);
            this.Load += new System.EventHandler(this.FormMainView_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox_com.ResumeLayout(false);
            this.groupBox_com.PerformLayout();
            this.BLE_panel.ResumeLayout(false);
            this.BLE_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.COM_numericUpDown_hart_address)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.COM_numericUpDown_modbus_address)).EndInit();
            this.groupBox_params.ResumeLayout(false);
            this.groupBox_params.PerformLayout();
            this.pan_I_avr.ResumeLayout(false);
            this.pan_I_avr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_scale_coeff)).EndInit();
            this.top_tok.ResumeLayout(false);
            this.top_tok.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_Range_mass_unit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_point_20mA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_deadzone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timelimit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_MagCalib)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_hist2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_limit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_limit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_hist1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timelimit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_I_service)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_I_init)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lite_numericUpDown_timereset)).EndInit();
            this.groupBox_Unit.ResumeLayout(false);
            this.groupBox_Unit.PerformLayout();
            this.pnlDiskretMg.ResumeLayout(false);
            this.pnlDiskretMg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_DiskretMG)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox_info.ResumeLayout(false);
            this.groupBox_info.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox_mod2.ResumeLayout(false);
            this.groupBox_mod2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiscret)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
