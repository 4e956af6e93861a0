using System.Windows.Forms;

namespace ConfiguratorDGSLight
{
    partial class FormAdvancedConfig
    {
        public DataGridView dataGridView_sensor;
        public DataGridView dataGridView_mipex;

        private DataGridView createGrid(string caption)
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Column0", caption);
            grid.Columns.Add("Column1", "Значение");
            return grid;
        }

        private void InitializeComponent()
        {
            this.dataGridView_sensor = createGrid("Сенсор");
            this.dataGridView_mipex = createGrid("Mipex");
            this.dataGridView_sensor.Dock = DockStyle.Top;
            this.dataGridView_sensor.Height = 380;
            this.Controls.Add(this.dataGridView_mipex);
            this.Controls.Add(this.dataGridView_sensor);
            this.ClientSize = new System.Drawing.Size(520, 700);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Дополнительные параметры";
        }
    }
}
