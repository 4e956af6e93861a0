/*
 * Tests the correction tables dialog, opened in service mode from the main window. The tests cover
 * reading the three tables into grids, checking edits, computing coefficients, and writing one
 * table or all of them. Tables waits until tb_write is enabled, which marks the initial read as
 * finished. Reread requires the main window to read its configuration again after the dialog
 * closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ConfiguratorDGSLight;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    /// <summary>The correction tables dialog, opened from the Service menu while connected to the stand-in.</summary>
    public class CorrectTablesTests
    {
        static void Tables(System.Action<FormCorrectTables, Device> steps, string registers = "dgs-current.txt")
        {
            UI.WithDevice(true, (main, device) =>
                UI.Reread(main, () => UI.InDialog(() => UI.Click(main, "tbm_correct_table_Click"), dialog =>
                {
                    var tables = (FormCorrectTables)dialog;
                    // If the read does not finish in time, the failure message is the dialog's
                    // status text.
                    Assert.True(UI.Pump(() => UI.Get<ToolStripButton>(tables, "tb_write").Enabled), UI.Text(tables, "label_status"));
                    steps(tables, device);
                })), registers);
        }

        static DataGridView Grid(FormCorrectTables tables, string name)
        {
            return UI.Get<DataGridView>(tables, name);
        }

        /// <summary>
        /// Clicks a write button and asserts that no message box appeared and that tb_write is
        /// disabled at once while the worker writes. It then requires tb_write to be enabled again
        /// within 20 s, when the write ends.
        /// </summary>
        static void Write(FormCorrectTables tables, string button)
        {
            var shown = new List<string>();
            UI.CloseDialogs(shown, () => UI.Click(tables, button));
            Assert.Empty(shown);
            Assert.False(UI.Get<ToolStripButton>(tables, "tb_write").Enabled);
            Assert.True(UI.Pump(() => UI.Get<ToolStripButton>(tables, "tb_write").Enabled, 20000));
        }

        [Fact]
        public void ReadsTheTablesAndPlotsTheInputs()
        {
            Tables((tables, device) =>
            {
                var zero = Grid(tables, "dgw_correct_z");
                // Values appear with a comma and one decimal because the test thread uses the
                // ru-RU culture.
                Assert.Equal(8, zero.Rows.Count);
                Assert.Equal("-40,0", zero.Rows[0].Cells[0].Value);
                Assert.Equal("-3", zero.Rows[3].Cells[1].Value.ToString());
                Assert.Equal("1,100", Grid(tables, "dgw_correct_c").Rows[0].Cells[1].Value);
                Assert.Equal("102,0", Grid(tables, "dgw_correct_l").Rows[1].Cells[1].Value);
                // The concentration plot fills from polling after the read. Its first point and
                // tb_conc both show 12.5.
                Assert.True(UI.Pump(() => UI.Get<ZedGraph.RollingPointPairList>(tables, "_plot_data_c").Count > 1));
                Assert.Equal(12.5, UI.Get<ZedGraph.RollingPointPairList>(tables, "_plot_data_c")[0].Y);
                Assert.Equal("12,5", UI.Text(tables, "tb_conc"));
            });
            // A pellistor takes the other layout: its temperatures are signed too.
            Tables((tables, device) =>
            {
                // Only input register 266 differs here: 259 becomes 771, a high-byte change from 1
                // to 3. With it, the concentration table starts at -20,0.
                Assert.Equal("-40,0", Grid(tables, "dgw_correct_z").Rows[0].Cells[0].Value);
                Assert.Equal("-20,0", Grid(tables, "dgw_correct_c").Rows[0].Cells[0].Value);
            }, Device.Current.Replace("input 266 259", "input 266 771"));
        }

        [Fact]
        public void EditCheckAndCalculatedCoefficients()
        {
            Tables((tables, device) =>
            {
                var zero = Grid(tables, "dgw_correct_z");
                zero.CurrentCell = zero.Rows[1].Cells[0];
                // CellBeginEdit runs first so the dialog has the old value. After the invalid
                // "abc", the end-edit handler shows "Ошибка ввода" and restores -20,0.
                UI.Call(tables, "dgw_correct_z_CellBeginEdit", zero, new DataGridViewCellCancelEventArgs(0, 1));
                zero.Rows[1].Cells[0].Value = "abc";
                var shown = new List<string>();
                UI.CloseDialogs(shown, () => UI.Call(tables, "dgw_correct_z_CellEndEdit", zero, new DataGridViewCellEventArgs(0, 1)));
                Assert.Equal(new[] { "Ошибка ввода" }, shown.ToArray());
                Assert.Equal("-20,0", zero.Rows[1].Cells[0].Value);

                // Clicking column 2 of a zero-table row fills that row's two value cells, here
                // with 24,0 and -1400.
                UI.Call(tables, "dgw_t_correct_z_CellContentClick", zero, new DataGridViewCellEventArgs(2, 1));
                Assert.Equal("-1400", zero.Rows[1].Cells[1].Value.ToString());
                Assert.Equal("24,0", zero.Rows[1].Cells[0].Value);

                var conc = Grid(tables, "dgw_correct_c");
                // (1500 - 100 - b) / (1200 - 100), b = -1 between 20,0/-3 and 40,0/10 at 24,0
                conc.Rows[0].Cells[3].Value = "1200,0";
                var errors = new List<string>();
                UI.CloseDialogs(errors, () => UI.Call(tables, "dgw_correct_c_CellContentClick", conc, new DataGridViewCellEventArgs(2, 0)));
                Assert.Empty(errors);
                // 1401 / 1100 = 1.2736, shown to three decimals as 1,274.
                Assert.Equal("1,274", conc.Rows[0].Cells[1].Value);
                // tb_write writes the table on the selected tab. Here that is the concentration
                // table, so register 65 gets 1274, the coefficient times 1000.
                UI.Get<TabControl>(tables, "tabControl").SelectedIndex = 1;
                Write(tables, "tb_write_Click");
                Assert.Equal(1274, device.Last(65));
            });
        }

        [Fact]
        public void WriteOneTableThenAll()
        {
            Tables((tables, device) =>
            {
                Grid(tables, "dgw_correct_z").Rows[0].Cells[1].Value = "7";
                // The dot form -39.5 is accepted even under ru-RU. It is written as -395 tenths,
                // which is 65141 as an unsigned 16-bit value (65536 - 395).
                Grid(tables, "dgw_correct_z").Rows[0].Cells[0].Value = "-39.5";
                Write(tables, "tb_write_Click");
                Assert.Equal(7, device.Last(49));
                Assert.Equal(65141, device.Last(48));
                // Writing one table also logs three values to register 12 and leaves 128 in
                // register 3. The grid keeps 7 afterwards.
                Assert.Equal(new List<int> { 0xFAAD, 0x3DAF, 0 }, device.Writes(12));
                Assert.Equal(128, device.Last(3));
                Assert.Equal("7", Grid(tables, "dgw_correct_z").Rows[0].Cells[1].Value.ToString());

                Grid(tables, "dgw_correct_c").Rows[1].Cells[1].Value = "0,95";
                Grid(tables, "dgw_correct_l").Rows[1].Cells[0].Value = "60,0";
                // tb_write_all writes every table: 0,95 reaches register 67 as 950, and 60,0
                // reaches register 82 as 600. Register 12 gets three more triples.
                Write(tables, "tb_write_all_Click");
                Assert.Equal(950, device.Last(67));
                Assert.Equal(600, device.Last(82));
                Assert.Equal(7, device.Writes(49).Last());
                Assert.Equal(new List<int> { 0xFAAD, 0x3DAF, 0, 0xFAAD, 0x3DAF, 0, 0xFAAD, 0x3D59, 0, 0xFAAD, 0x2508, 0 }, device.Writes(12));

                // Closed while it writes, the worker stops after its step instead of polling on.
                UI.Click(tables, "tb_write_all_Click");
                // Register 49 logs its third value once this write-all is under way, and that is
                // when the dialog is closed.
                Assert.True(UI.Pump(() => device.Writes(49).Count == 3));
                tables.Close();
                Assert.True(UI.Pump(() => !UI.Get<System.ComponentModel.BackgroundWorker>(tables, "bworker").IsBusy, 10000));
            });
        }

        [Fact]
        public void CellThatDoesNotParseStopsTheWrite()
        {
            Tables((tables, device) =>
            {
                // Column 1 takes whole numbers, so 1,5 fails to parse. The write stops before
                // anything is sent, shows a message box, marks the cell orange and leaves tb_write
                // enabled.
                Grid(tables, "dgw_correct_z").Rows[2].Cells[1].Value = "1,5";
                var shown = new List<string>();
                UI.CloseDialogs(shown, () => UI.Click(tables, "tb_write_all_Click"));
                Assert.Equal(new[] { "Ошибка обработки таблицы" }, shown.ToArray());
                Assert.Equal(System.Drawing.Color.Orange, Grid(tables, "dgw_correct_z").Rows[2].Cells[1].Style.BackColor);
                Assert.True(UI.Get<ToolStripButton>(tables, "tb_write").Enabled);
                Assert.Empty(device.Writes(12));
            });
        }
    }
}
