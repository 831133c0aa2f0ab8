/*
 * Shows sales rankings from the yewu table in a Jet database: the combo box picks one of seven
 * grouped queries, and the button runs it, binds the result to the grid, adds a rank column and
 * writes running totals and averages to the status bar. The combo box item order in
 * InitializeComponent must match the SelectedIndex branches in button1_Click, since the index
 * alone picks the query. The form's single connection is shared by every branch, and each click
 * opens and closes it again.
 */
namespace 淘宝记账王
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;

    public class 销售排行 : Form
    {
        private Label label1;
        private ComboBox comboBox1;
        private DataGridView dataGridView1;
        private Button button1;
        private StatusStrip statusStrip2;
        private ToolStripStatusLabel toolStripStatusLabel12;
        private ToolStripStatusLabel toolStripStatusLabel7;
        /// <summary>
        /// The only status label written to; the two labels before it are added with zero width and
        /// never given text here.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// The relative data source resolves against the process working directory, not necessarily
        /// the executable folder. Each branch opens and closes this single shared connection around
        /// Fill; if Fill throws, Close is skipped, so each click closes it first.
        /// </summary>
        private OleDbConnection conn = new OleDbConnection("provider=microsoft.jet.oledb.4.0;data source=taobao.mdb");
        private System.ComponentModel.IContainer components = null;

        public 销售排行()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Selecting item 0 here means the button always has a valid branch to run; DropDownList
        /// style stops the user from clearing the choice, but nothing is queried until the button
        /// is clicked.
        /// </summary>
        private void 排行榜_Load(object sender, EventArgs e)
        {
            this.comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs the query for the selected item; the seven ifs are independent, but only one can
        /// match because SelectedIndex holds one value.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            decimal total = 0;
            decimal profitTotal = 0;
            this.toolStripStatusLabel1.Text = "";
            // Closing first means a connection left open by an earlier Fill that threw does not
            // make Open fail on this click.
            this.conn.Close();
            // Index stays 0 because RemoveAt shifts the rest down, so this removes every column;
            // without it the rank column added by hand on a previous click would remain, and the
            // fixed column indexes below would no longer line up.
            for (int index = 0; index < this.dataGridView1.Columns.Count; )
            {
                this.dataGridView1.Columns.RemoveAt(index);
            }
            if (this.comboBox1.SelectedIndex == 0)
            {
                int row;
                this.conn.Open();
                // Sorted by profit minus the yhje total, which is the 销售利润 column shown.
                OleDbDataAdapter adapter = new OleDbDataAdapter("select spmc as 商品名称,sum(sl*sj) as 销售额,sum(sl*(sj-jj))-sum(yhje) as 销售利润 from yewu group by spmc order by sum(sl*(sj-jj))-sum(yhje) desc", this.conn);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                this.dataGridView1.DataSource = dataSet.Tables[0];
                this.conn.Close();
                this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                // The rank column is added after the three query columns, so its index is 3;
                // DisplayIndex 0 only moves it to the left on screen.
                this.dataGridView1.Columns[3].Name = "排名";
                this.dataGridView1.Columns[3].DisplayIndex = 0;

                // Rank is just row position plus one, so it relies on the SQL order by; the status
                // text is rebuilt on every row, so the last pass leaves the full totals, and an
                // empty result leaves it blank.
                for (row = 0; row < this.dataGridView1.RowCount; row++)
                {
                    this.dataGridView1[3, row].Value = (row + 1).ToString();
                    total += Convert.ToDecimal(this.dataGridView1[1, row].Value);
                    profitTotal += Convert.ToDecimal(this.dataGridView1[2, row].Value);
                    // The int cast truncates before dividing and integer division truncates again:
                    // a total of 250.75 over 2 rows gives 250 / 2 = 125. A total above
                    // int.MaxValue makes the cast throw OverflowException, and a null sum cell
                    // makes Convert.ToDecimal throw.
                    this.toolStripStatusLabel1.Text = string.Concat("销售额:", total, "   利润:", profitTotal, "   平均销售额:", (int)total / (row + 1), "   平均利润:", (int)profitTotal / (row + 1));
                }
            }
            if (this.comboBox1.SelectedIndex == 1)
            {
                int row;
                this.conn.Open();
                // Only two result columns here, so the rank column lands at index 2; ranking is by
                // amount spent rather than profit.
                OleDbDataAdapter adapter = new OleDbDataAdapter("select yh as 用户昵称,sum(sl*sj) as 消费金额 from yewu group by yh order by sum(sl*sj) desc", this.conn);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                this.dataGridView1.DataSource = dataSet.Tables[0];
                this.conn.Close();
                this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                this.dataGridView1.Columns[2].Name = "排名";
                this.dataGridView1.Columns[2].DisplayIndex = 0;

                for (row = 0; row < this.dataGridView1.RowCount; row++)
                {
                    this.dataGridView1[2, row].Value = (row + 1).ToString();
                    total += Convert.ToDecimal(this.dataGridView1[1, row].Value);
                    this.toolStripStatusLabel1.Text = string.Concat("消费金额:", total, "   平均消费金额:", (int)total / (row + 1));
                }
            }
            if (this.comboBox1.SelectedIndex == 2)
            {
                int row;
                this.conn.Open();
                // Same shape and column indexes as item 0, grouped by spfl instead of spmc.
                OleDbDataAdapter adapter = new OleDbDataAdapter("select spfl as 商品分类,sum(sl*sj) as 销售额,sum(sl*(sj-jj))-sum(yhje) as 销售利润 from yewu group by spfl order by sum(sl*(sj-jj))-sum(yhje) desc", this.conn);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                this.dataGridView1.DataSource = dataSet.Tables[0];
                this.conn.Close();
                this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                this.dataGridView1.Columns[3].Name = "排名";
                this.dataGridView1.Columns[3].DisplayIndex = 0;

                for (row = 0; row < this.dataGridView1.RowCount; row++)
                {
                    this.dataGridView1[3, row].Value = (row + 1).ToString();
                    total += Convert.ToDecimal(this.dataGridView1[1, row].Value);
                    profitTotal += Convert.ToDecimal(this.dataGridView1[2, row].Value);
                    this.toolStripStatusLabel1.Text = string.Concat("销售额:", total, "   利润:", profitTotal, "   平均销售额:", (int)total / (row + 1), "   平均利润:", (int)profitTotal / (row + 1));
                }
            }
            if (this.comboBox1.SelectedIndex == 3)
            {
                int row;
                this.conn.Open();
                // Grouping by both spmc and spfl gives a name listed under two spfl values two
                // rows; column 1 is text here, so the total below sums column 2, the profit.
                OleDbDataAdapter adapter = new OleDbDataAdapter("select spmc as 商品名称,spfl as 商品分类,sum(sl*(sj-jj))-sum(yhje) as 销售利润 from yewu group by spmc,spfl order by sum(sl*(sj-jj))-sum(yhje) desc", this.conn);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                this.dataGridView1.DataSource = dataSet.Tables[0];
                this.conn.Close();
                this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                this.dataGridView1.Columns[3].Name = "排名";
                this.dataGridView1.Columns[3].DisplayIndex = 0;

                for (row = 0; row < this.dataGridView1.RowCount; row++)
                {
                    this.dataGridView1[3, row].Value = (row + 1).ToString();
                    // Uses column 2 because column 1 in this query is spfl text, which
                    // Convert.ToDecimal cannot turn into a number.
                    total += Convert.ToDecimal(this.dataGridView1[2, row].Value);
                    this.toolStripStatusLabel1.Text = string.Concat("销售利润:", total, "   平均利润:", (int)total / (row + 1));
                }
            }
            if (this.comboBox1.SelectedIndex == 4)
            {
                int row;
                this.conn.Open();
                // Ranks by summed sl alone, with no price or profit, so the rank column is index
                // 2.
                OleDbDataAdapter adapter = new OleDbDataAdapter("select spmc as 商品名称,sum(sl) as 销售数量 from yewu group by spmc order by sum(sl) desc", this.conn);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                this.dataGridView1.DataSource = dataSet.Tables[0];
                this.conn.Close();
                this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                this.dataGridView1.Columns[2].Name = "排名";
                this.dataGridView1.Columns[2].DisplayIndex = 0;

                for (row = 0; row < this.dataGridView1.RowCount; row++)
                {
                    this.dataGridView1[2, row].Value = (row + 1).ToString();
                    total += Convert.ToDecimal(this.dataGridView1[1, row].Value);
                    this.toolStripStatusLabel1.Text = string.Concat("销售数量:", total, "   平均数量:", (int)total / (row + 1));
                }
            }
            if (this.comboBox1.SelectedIndex == 5)
            {
                int row;
                this.conn.Open();
                // In Jet's format function 'mm' means month, so rows group per calendar day; they
                // are ordered by profit, not by date.
                OleDbDataAdapter adapter = new OleDbDataAdapter("select format(xsrq,'yyyy-mm-dd') as 销售日期,sum(sl*sj) as 销售额,sum(sl*(sj-jj))-sum(yhje) as 销售利润 from yewu group by format(xsrq,'yyyy-mm-dd') order by sum(sl*(sj-jj))-sum(yhje) desc", this.conn);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                this.dataGridView1.DataSource = dataSet.Tables[0];
                this.conn.Close();
                this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                this.dataGridView1.Columns[3].Name = "排名";
                this.dataGridView1.Columns[3].DisplayIndex = 0;

                for (row = 0; row < this.dataGridView1.RowCount; row++)
                {
                    this.dataGridView1[3, row].Value = (row + 1).ToString();
                    total += Convert.ToDecimal(this.dataGridView1[1, row].Value);
                    profitTotal += Convert.ToDecimal(this.dataGridView1[2, row].Value);
                    this.toolStripStatusLabel1.Text = string.Concat("销售额:", total, "   利润:", profitTotal, "   平均销售额:", (int)total / (row + 1), "   平均利润:", (int)profitTotal / (row + 1));
                }
            }
            if (this.comboBox1.SelectedIndex == 6)
            {
                int row;
                this.conn.Open();
                // Same as the daily query but grouped per 'yyyy-mm' month, still ordered by
                // profit.
                OleDbDataAdapter adapter = new OleDbDataAdapter("select format(xsrq,'yyyy-mm') as 销售日期,sum(sl*sj) as 销售额,sum(sl*(sj-jj))-sum(yhje) as 销售利润 from yewu group by format(xsrq,'yyyy-mm') order by sum(sl*(sj-jj))-sum(yhje) desc", this.conn);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                this.dataGridView1.DataSource = dataSet.Tables[0];
                this.conn.Close();
                this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                this.dataGridView1.Columns[3].Name = "排名";
                this.dataGridView1.Columns[3].DisplayIndex = 0;

                for (row = 0; row < this.dataGridView1.RowCount; row++)
                {
                    this.dataGridView1[3, row].Value = (row + 1).ToString();
                    total += Convert.ToDecimal(this.dataGridView1[1, row].Value);
                    profitTotal += Convert.ToDecimal(this.dataGridView1[2, row].Value);
                    this.toolStripStatusLabel1.Text = string.Concat("销售额:", total, "   利润:", profitTotal, "   平均销售额:", (int)total / (row + 1), "   平均利润:", (int)profitTotal / (row + 1));
                }
            }
        }

        /// <summary>
        /// components stays null in this form, so only base.Dispose does work; the connection field
        /// is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires button1_Click and the Load handler. The combo box item
        /// order fixes which SelectedIndex branch each label runs, so inserting or reordering items
        /// means changing the branches to match. The grid is read-only with no add or delete rows,
        /// so RowCount equals the query's row count during ranking.
        /// </summary>
        private void InitializeComponent()
        {

            this.label1 = new Label
            {
                AutoSize = true,
                Location = new System.Drawing.Point(0x17, 0x16),
                Name = "label1",
                Size = new System.Drawing.Size(0x5f, 12),
                TabIndex = 0,
                Text = "请选择排行项目:"
            };
            this.comboBox1 = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FormattingEnabled = true
            };
            this.comboBox1.Items.AddRange(new object[] { "商品销售额和利润排行", "买家消费金额排行", "商品分类销售额和利润排行", "销售利润排行", "销售数量排行", "每日销售额和利润排行", "每月销售额和利润排行" });
            this.comboBox1.Location = new System.Drawing.Point(0x7c, 14);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(0xb9, 20);
            this.comboBox1.TabIndex = 1;
            this.dataGridView1 = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells,
                BorderStyle = BorderStyle.Fixed3D,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
                Location = new System.Drawing.Point(12, 0x31),
                Name = "dataGridView1",
                ReadOnly = true,
                RowTemplate = { Height = 0x17 },
                Size = new System.Drawing.Size(0x1ed, 0x162),
                TabIndex = 2
            };
            this.button1 = new Button
            {
                Location = new System.Drawing.Point(0x152, 8),
                Name = "button1",
                Size = new System.Drawing.Size(0x66, 0x1f),
                TabIndex = 3,
                Text = "查看排行榜",
                UseVisualStyleBackColor = true
            };
            this.button1.Click += new EventHandler(this.button1_Click);
            this.statusStrip2 = new StatusStrip();
            this.toolStripStatusLabel12 = new ToolStripStatusLabel
            {
                Name = "toolStripStatusLabel12",
                Size = new System.Drawing.Size(0, 0x11)
            };
            this.toolStripStatusLabel7 = new ToolStripStatusLabel
            {
                Name = "toolStripStatusLabel7",
                Size = new System.Drawing.Size(0, 0x11)
            };
            this.toolStripStatusLabel1 = new ToolStripStatusLabel
            {
                Name = "toolStripStatusLabel1",
                Size = new System.Drawing.Size(0, 0x11)
            };
            ((System.ComponentModel.ISupportInitialize)this.dataGridView1).BeginInit();
            this.statusStrip2.SuspendLayout();
            this.SuspendLayout();
            this.statusStrip2.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel12, this.toolStripStatusLabel7, this.toolStripStatusLabel1 });
            this.statusStrip2.Location = new System.Drawing.Point(0, 0x19e);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Size = new System.Drawing.Size(0x210, 0x16);
            this.statusStrip2.SizingGrip = false;
            this.statusStrip2.TabIndex = 7;
            this.statusStrip2.Text = "statusStrip2";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0x210, 0x1b4);

            this.Controls.Add(this.statusStrip2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "销售排行";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "销售排行";
            this.Load += new EventHandler(this.排行榜_Load);
            ((System.ComponentModel.ISupportInitialize)this.dataGridView1).EndInit();
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
