/*
 * Reads sample rows and genetic-programming settings from the form and copies the settings into
 * the shared static PublicVariable fields. It then runs the whole evolution on the UI thread and
 * adds one result row per generation. The settings are written before the Population is created,
 * because the tree code reads PublicVariable.MaxLevelOfTrees while growing and trimming trees. The
 * menu items open the update and history dialogs modally, and clicking a result column re-sorts
 * the rows through one shared comparer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyFormula.About;
using EasyFormula.Core;
using EasyFormula.FitnessFunctions;
using EasyFormula.GeneticProgramming;
using EasyFormula.SelectionAlgorithms;

namespace EasyFormula
{
    /// <summary>
    /// The working screen: data and run settings in, one result row per generation out.
    /// </summary>
    public class MainForm : LocalForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuHistory;
        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.Label lblPopulation;
        private System.Windows.Forms.NumericUpDown numPopulation;
        private System.Windows.Forms.Label lblGenerations;
        private System.Windows.Forms.NumericUpDown numGenerations;
        private System.Windows.Forms.Label lblSelection;
        private System.Windows.Forms.ComboBox cmbSelection;
        private System.Windows.Forms.Label lblCrossover;
        private System.Windows.Forms.NumericUpDown numCrossover;
        private System.Windows.Forms.Label lblMutation;
        private System.Windows.Forms.NumericUpDown numMutation;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.NumericUpDown numLevel;
        private System.Windows.Forms.CheckBox chkElitism;
        private System.Windows.Forms.CheckBox chkReplacement;
        private System.Windows.Forms.CheckedListBox lstFunctions;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.ListView lstResults;
        private System.Windows.Forms.Label lblBest;
        private System.Windows.Forms.TextBox txtBest;

        /// <summary>
        /// Shown in the best-formula box until a generation has a positive fitness, and in any row
        /// whose generation has no best chromosome.
        /// </summary>
        private const string NoFormula = "No formula yet";

        /// <summary>
        /// One instance is reused on every column click, and it is given the clicked column before
        /// each sort.
        /// </summary>
        private readonly ListViewItemComparer comparer = new ListViewItemComparer();

        public MainForm()
        {
            InitializeComponent();
            // The engine's own defaults.
            numCrossover.Value = (decimal)PublicVariable.CrossoverRate;
            numMutation.Value = (decimal)PublicVariable.MutationRate;
            numLevel.Value = PublicVariable.MaxLevelOfTrees;
            chkElitism.Checked = PublicVariable.elitism;
            chkReplacement.Checked = PublicVariable.replacement;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.txtData = new System.Windows.Forms.TextBox();
            this.lblData = new System.Windows.Forms.Label();
            this.lblPopulation = new System.Windows.Forms.Label();
            this.numPopulation = new System.Windows.Forms.NumericUpDown();
            this.lblGenerations = new System.Windows.Forms.Label();
            this.numGenerations = new System.Windows.Forms.NumericUpDown();
            this.lblSelection = new System.Windows.Forms.Label();
            this.cmbSelection = new System.Windows.Forms.ComboBox();
            this.lblCrossover = new System.Windows.Forms.Label();
            this.numCrossover = new System.Windows.Forms.NumericUpDown();
            this.lblMutation = new System.Windows.Forms.Label();
            this.numMutation = new System.Windows.Forms.NumericUpDown();
            this.lblLevel = new System.Windows.Forms.Label();
            this.numLevel = new System.Windows.Forms.NumericUpDown();
            this.chkElitism = new System.Windows.Forms.CheckBox();
            this.chkReplacement = new System.Windows.Forms.CheckBox();
            this.lstFunctions = new System.Windows.Forms.CheckedListBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.lstResults = new System.Windows.Forms.ListView();
            this.lblBest = new System.Windows.Forms.Label();
            this.txtBest = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuUpdate, this.menuHistory });
            this.menuStrip1.Name = "menuStrip1";
            this.menuUpdate.Name = "menuUpdate";
            this.menuUpdate.Text = "Check for updates";
            this.menuUpdate.Click += new System.EventHandler(this.menuUpdate_Click);
            this.menuHistory.Name = "menuHistory";
            this.menuHistory.Text = "History";
            this.menuHistory.Click += new System.EventHandler(this.menuHistory_Click);
            // 
            // data
            // 
            this.lblData.Location = new System.Drawing.Point(12, 30);
            this.lblData.Size = new System.Drawing.Size(300, 16);
            this.lblData.Text = "Data: one sample a line, inputs then the expected value";
            this.txtData.Location = new System.Drawing.Point(12, 48);
            this.txtData.Multiline = true;
            this.txtData.Name = "txtData";
            this.txtData.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtData.Size = new System.Drawing.Size(300, 200);
            this.txtData.TabIndex = 0;
            // 
            // run settings
            // 
            this.lblPopulation.Location = new System.Drawing.Point(330, 30);
            this.lblPopulation.Size = new System.Drawing.Size(120, 16);
            this.lblPopulation.Text = "Population";
            this.numPopulation.Location = new System.Drawing.Point(460, 28);
            this.numPopulation.Maximum = new decimal(10000);
            this.numPopulation.Minimum = new decimal(4);
            this.numPopulation.Name = "numPopulation";
            this.numPopulation.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numPopulation.Size = new System.Drawing.Size(80, 21);
            this.numPopulation.Value = new decimal(100);
            this.lblGenerations.Location = new System.Drawing.Point(330, 56);
            this.lblGenerations.Size = new System.Drawing.Size(120, 16);
            this.lblGenerations.Text = "Generations";
            this.numGenerations.Location = new System.Drawing.Point(460, 54);
            this.numGenerations.Maximum = new decimal(100000);
            this.numGenerations.Minimum = new decimal(1);
            this.numGenerations.Name = "numGenerations";
            this.numGenerations.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numGenerations.Size = new System.Drawing.Size(80, 21);
            this.numGenerations.Value = new decimal(50);
            this.lblSelection.Location = new System.Drawing.Point(330, 82);
            this.lblSelection.Size = new System.Drawing.Size(120, 16);
            this.lblSelection.Text = "Selection";
            this.cmbSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSelection.Items.AddRange(new object[] { "Rank", "Tournament" });
            this.cmbSelection.Location = new System.Drawing.Point(460, 80);
            this.cmbSelection.Name = "cmbSelection";
            this.cmbSelection.SelectedIndex = 0;
            this.cmbSelection.Size = new System.Drawing.Size(100, 21);
            this.lblCrossover.Location = new System.Drawing.Point(330, 108);
            this.lblCrossover.Size = new System.Drawing.Size(120, 16);
            this.lblCrossover.Text = "Crossover rate";
            this.numCrossover.DecimalPlaces = 2;
            this.numCrossover.Increment = new decimal(5, 0, 0, false, 2);
            this.numCrossover.Location = new System.Drawing.Point(460, 106);
            this.numCrossover.Maximum = new decimal(1);
            this.numCrossover.Name = "numCrossover";
            this.numCrossover.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numCrossover.Size = new System.Drawing.Size(80, 21);
            this.lblMutation.Location = new System.Drawing.Point(330, 134);
            this.lblMutation.Size = new System.Drawing.Size(120, 16);
            this.lblMutation.Text = "Mutation rate";
            this.numMutation.DecimalPlaces = 2;
            this.numMutation.Increment = new decimal(5, 0, 0, false, 2);
            this.numMutation.Location = new System.Drawing.Point(460, 132);
            this.numMutation.Maximum = new decimal(1);
            this.numMutation.Name = "numMutation";
            this.numMutation.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numMutation.Size = new System.Drawing.Size(80, 21);
            this.lblLevel.Location = new System.Drawing.Point(330, 160);
            this.lblLevel.Size = new System.Drawing.Size(120, 16);
            this.lblLevel.Text = "Tree levels";
            this.numLevel.Location = new System.Drawing.Point(460, 158);
            this.numLevel.Maximum = new decimal(20);
            this.numLevel.Minimum = new decimal(1);
            this.numLevel.Name = "numLevel";
            this.numLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numLevel.Size = new System.Drawing.Size(80, 21);
            this.chkElitism.Location = new System.Drawing.Point(330, 186);
            this.chkElitism.Name = "chkElitism";
            this.chkElitism.Size = new System.Drawing.Size(100, 20);
            this.chkElitism.Text = "Elitism";
            this.chkReplacement.Location = new System.Drawing.Point(440, 186);
            this.chkReplacement.Name = "chkReplacement";
            this.chkReplacement.Size = new System.Drawing.Size(120, 20);
            this.chkReplacement.Text = "Replacement";
            // 
            // lstFunctions: the gene codes in VariableGeneFunction's order
            // 
            this.lstFunctions.CheckOnClick = true;
            this.lstFunctions.Items.AddRange(new object[] { "^", "*", "/", "+", "-", "Cos", "Sin", "Exp", "Log", "Abs", "Sqrt" });
            this.lstFunctions.Location = new System.Drawing.Point(580, 28);
            this.lstFunctions.Name = "lstFunctions";
            this.lstFunctions.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lstFunctions.Size = new System.Drawing.Size(100, 180);
            for (int i = 1; i <= 4; i++)
            {
                this.lstFunctions.SetItemChecked(i, true);
            }
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(580, 220);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(100, 28);
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // lstResults
            // 
            this.lstResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstResults.Columns.Add("Generation", 80);
            this.lstResults.Columns.Add("Fitness", 80);
            this.lstResults.Columns.Add("Mean error", 80);
            this.lstResults.Columns.Add("Hits", 50);
            this.lstResults.Columns.Add("Formula", 370);
            this.lstResults.FullRowSelect = true;
            this.lstResults.Location = new System.Drawing.Point(12, 260);
            this.lstResults.Name = "lstResults";
            this.lstResults.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lstResults.Size = new System.Drawing.Size(668, 220);
            this.lstResults.View = System.Windows.Forms.View.Details;
            this.lstResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstResults_ColumnClick);
            // 
            // best formula
            // 
            this.lblBest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblBest.Location = new System.Drawing.Point(12, 492);
            this.lblBest.Size = new System.Drawing.Size(90, 16);
            this.lblBest.Text = "Best formula";
            this.txtBest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBest.Location = new System.Drawing.Point(110, 490);
            this.txtBest.Name = "txtBest";
            this.txtBest.ReadOnly = true;
            this.txtBest.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtBest.Size = new System.Drawing.Size(570, 21);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 524);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.txtBest, this.lblBest, this.lstResults, this.btnRun, this.lstFunctions, this.chkReplacement, this.chkElitism,
                this.numLevel, this.lblLevel, this.numMutation, this.lblMutation, this.numCrossover, this.lblCrossover,
                this.cmbSelection, this.lblSelection, this.numGenerations, this.lblGenerations, this.numPopulation, this.lblPopulation,
                this.txtData, this.lblData, this.menuStrip1 });
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = Program.SoftwareName;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // This runs on every load of the form.
            Utils.CheckUpdates();
        }

        private void menuUpdate_Click(object sender, EventArgs e)
        {
            using (UpdateForm form = new UpdateForm(false))
            {
                form.ShowDialog();
            }
        }

        private void menuHistory_Click(object sender, EventArgs e)
        {
            using (HistoryForm form = new HistoryForm())
            {
                form.ShowDialog();
            }
        }

        private void lstResults_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            comparer.UpdateComparer(e.Column);
            // Assigned again on each click because btnRun_Click sets the sorter to null.
            lstResults.ListViewItemSorter = comparer;
            lstResults.Sort();
        }

        /// <summary>
        /// The data box as rows of numbers, or null when it is empty, holds a word that is not a
        /// number, or has rows of different lengths.
        /// </summary>
        private double[,] ReadData()
        {
            List<double[]> rows = new List<double[]>();
            foreach (string line in txtData.Lines)
            {
                // Spaces and tabs both separate numbers, and runs of them collapse, so "1  2\t3"
                // gives [1, 2, 3].
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // Blank lines are skipped and do not count as rows.
                if (words.Length == 0)
                    continue;
                double[] row = new double[words.Length];
                for (int i = 0; i < words.Length; i++)
                {
                    // TryParse uses the current culture's number format.
                    if (!double.TryParse(words[i], out row[i]))
                        return null;
                }
                // Every row must match the first row's width, so "1 2 3" followed by "4 5" gives
                // null.
                if (rows.Count > 0 && rows[0].Length != row.Length)
                    return null;
                rows.Add(row);
            }
            // A box with only blank lines also gives null.
            if (rows.Count == 0)
                return null;
            double[,] data = new double[rows.Count, rows[0].Length];
            for (int i = 0; i < rows.Count; i++)
                for (int j = 0; j < rows[0].Length; j++)
                    data[i, j] = rows[i][j];
            return data;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            double[,] data = ReadData();
            if (data == null)
            {
                MessageBoxFa.Show("Enter one sample a line: numbers separated by spaces, the same count on every line.", "Error", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            if (lstFunctions.CheckedIndices.Count == 0)
            {
                MessageBoxFa.Show("Tick at least one function.", "Error", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // Item i of the list sets flag i, so the list's order must match the gene order.
            for (int i = 0; i < PublicVariable.functionVariable.Length; i++)
                PublicVariable.functionVariable[i] = lstFunctions.GetItemChecked(i);
            PublicVariable.functionCount = lstFunctions.CheckedIndices.Count;
            PublicVariable.CrossoverRate = (double)numCrossover.Value;
            PublicVariable.MutationRate = (double)numMutation.Value;
            PublicVariable.MaxLevelOfTrees = (int)numLevel.Value;
            PublicVariable.elitism = chkElitism.Checked;
            PublicVariable.replacement = chkReplacement.Checked;

            // The last column is the expected value, so rows of 3 numbers give 2 inputs.
            int inputs = data.GetLength(1) - 1;
            SymbolicRegressionFitness fitness = new SymbolicRegressionFitness(data, inputs);
            // Index 0 is "Rank", and any other index means tournament.
            ISelectionMethod selection = cmbSelection.SelectedIndex == 0 ? (ISelectionMethod)new RankSelection() : new TournamentSelection();
            // The loop below blocks the UI thread, so the window does not respond until the run
            // ends.
            Cursor = Cursors.WaitCursor;
            Population population = new Population((int)numPopulation.Value, inputs, fitness, selection);
            // Without a sorter, new rows stay in generation order instead of being sorted as they
            // are added.
            lstResults.ListViewItemSorter = null;
            lstResults.Items.Clear();
            txtBest.Text = NoFormula;
            // Starting at 0 means only a positive fitness replaces NoFormula. The strict
            // comparison keeps the earliest of several equal bests.
            double bestFitness = 0;
            for (int generation = 1; generation <= numGenerations.Value; generation++)
            {
                population.RunEpoch();
                GPTreeChromosome best = population.BestChromosome;
                ListViewItem item = lstResults.Items.Add(generation.ToString());
                // Such a row shows zero fitness and zero hits, with the mean error left empty.
                if (best == null)
                {
                    item.SubItems.AddRange(new[] { "0", "", "0", NoFormula });
                    continue;
                }
                // The row shows the fitness function's Translate output rather than the
                // chromosome's own ToString.
                string formula = fitness.Translate(best).ToString();
                item.SubItems.AddRange(new[] { best.Fitness.ToString(), best.MeanError.ToString(), best.Hits.ToString(), formula });
                if (best.Fitness > bestFitness)
                {
                    bestFitness = best.Fitness;
                    txtBest.Text = formula;
                }
            }
            // The cursor is restored only if the loop finishes without throwing.
            Cursor = Cursors.Default;
        }
    }
}
