namespace 淘宝记账王
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Data.Sqlite;
    using Xunit;

    /// <summary>
    /// Each test gets its own temporary folder as working directory, because the form opens
    /// taobao.mdb relative to it. xUnit builds a new instance for each test and calls Dispose after
    /// it.
    /// </summary>
    public class 销售排行Tests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the directory from
        /// before the change.
        /// </summary>
        private readonly string previousFolder = Environment.CurrentDirectory;
        private 销售排行 form;

        // Two products, two categories (围巾 under both), two buyers, a discount, a price with
        // cents, two sales on one day at different times and a third in the next month.
        private static readonly object[][] Sales =
        {
            new object[] { "毛衣", "服装", "张三", 2, 50.0, 80.0, 0.0, "2026-11-03 10:00:00" },
            new object[] { "围巾", "配饰", "李四", 3, 20.0, 35.5, 5.0, "2026-11-03 15:30:00" },
            new object[] { "围巾", "服装", "李四", 1, 20.0, 60.0, 0.0, "2026-12-01 09:00:00" },
        };

        public 销售排行Tests()
        {
            Directory.CreateDirectory(this.folder);
            Environment.CurrentDirectory = this.folder;
        }

        public void Dispose()
        {
            this.form?.Dispose();
            Environment.CurrentDirectory = this.previousFolder;
            Directory.Delete(this.folder, true);
        }

        private void Open(params object[][] sales)
        {
            // Pooling is off, so the file is released when this connection is disposed, before
            // Dispose deletes the folder.
            using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(this.folder, "taobao.mdb") + ";Pooling=False"))
            {
                db.Open();
                SqliteCommand command = db.CreateCommand();
                // The schema script is read from beside the test assembly, not from the temporary
                // folder.
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "taobao.sql"));
                command.ExecuteNonQuery();
                // Values are positional, so each sale array must follow the column order of yewu
                // in taobao.sql.
                command.CommandText = "insert into yewu values ($spmc, $spfl, $yh, $sl, $jj, $sj, $yhje, $xsrq)";
                string[] names = { "$spmc", "$spfl", "$yh", "$sl", "$jj", "$sj", "$yhje", "$xsrq" };
                foreach (object[] sale in sales)
                {
                    // Parameters are cleared for each sale, since adding the same names again
                    // would duplicate them.
                    command.Parameters.Clear();
                    for (int i = 0; i < names.Length; i++)
                    {
                        command.Parameters.AddWithValue(names[i], sale[i]);
                    }
                    command.ExecuteNonQuery();
                }
            }
            this.form = new 销售排行();
            this.form.Show();
        }

        private T Control<T>(string name) where T : Control
        {
            return (T)this.form.Controls.Find(name, true).Single();
        }

        private void Show(int ranking)
        {
            this.Control<ComboBox>("comboBox1").SelectedIndex = ranking;
            // PerformClick raises Click only when the button can be selected, which needs the form
            // that Open shows.
            this.Control<Button>("button1").PerformClick();
        }

        private string[] Rows()
        {
            DataGridView grid = this.Control<DataGridView>("dataGridView1");
            // Cells come in column index order, not display order, so the rank is the last field.
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(row => string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value))))
                .ToArray();
        }

        private string Status()
        {
            return this.Control<StatusStrip>("statusStrip2").Items["toolStripStatusLabel1"].Text;
        }

        [Fact]
        public void StartSelectsTheFirstRanking()
        {
            this.Open(Sales);

            ComboBox rankings = this.Control<ComboBox>("comboBox1");
            Assert.Equal(7, rankings.Items.Count);
            Assert.Equal("商品销售额和利润排行", rankings.SelectedItem);
        }

        [Theory]
        [InlineData(0, "销售额:326.5   利润:141.5   平均销售额:163   平均利润:70", new[] { "围巾|166.5|81.5|1", "毛衣|160|60|2" })]
        [InlineData(1, "消费金额:326.5   平均消费金额:163", new[] { "李四|166.5|1", "张三|160|2" })]
        [InlineData(2, "销售额:326.5   利润:141.5   平均销售额:163   平均利润:70", new[] { "服装|220|100|1", "配饰|106.5|41.5|2" })]
        [InlineData(3, "销售利润:141.5   平均利润:47", new[] { "毛衣|服装|60|1", "围巾|配饰|41.5|2", "围巾|服装|40|3" })]
        [InlineData(4, "销售数量:6   平均数量:3", new[] { "围巾|4|1", "毛衣|2|2" })]
        [InlineData(5, "销售额:326.5   利润:141.5   平均销售额:163   平均利润:70", new[] { "2026-11-03|266.5|101.5|1", "2026-12-01|60|40|2" })]
        [InlineData(6, "销售额:326.5   利润:141.5   平均销售额:163   平均利润:70", new[] { "2026-11|266.5|101.5|1", "2026-12|60|40|2" })]
        public void EachRankingListsRowsInOrderWithRanksAndTotals(int ranking, string status, string[] rows)
        {
            this.Open(Sales);

            this.Show(ranking);

            Assert.Equal(rows, this.Rows());
            Assert.Equal(status, this.Status());
        }

        [Fact]
        public void AnotherRankingLeavesOnlyItsOwnColumns()
        {
            this.Open(Sales);
            this.Show(0);

            this.Show(1);

            DataGridView grid = this.Control<DataGridView>("dataGridView1");
            Assert.Equal(new[] { "用户昵称", "消费金额", "排名" }, grid.Columns.Cast<DataGridViewColumn>().Select(column => column.Name));
        }

        [Fact]
        public void EmptySalesTableShowsNoRowsAndAnEmptyStatus()
        {
            this.Open();

            this.Show(0);

            Assert.Empty(this.Rows());
            // The three query columns plus the rank column still appear when there are no rows.
            Assert.Equal(4, this.Control<DataGridView>("dataGridView1").Columns.Count);
            Assert.Equal("", this.Status());
        }
    }
}
