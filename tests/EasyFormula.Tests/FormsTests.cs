/*
 * Drives EasyFormula's windows the way a user would. Dialogs.Answer opens a window and passes each
 * newly shown form once to a handler that fills fields, clicks buttons and records what it sees;
 * the asserts run only after the window has closed. The main-window test needs TestHost.Use first
 * so that the program has its connection and settings. The comparer test needs no window and sorts
 * a plain array through ListViewItemComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyFormula.About;
using Xunit;

namespace EasyFormula.Tests
{
    public class FormsTests
    {
        /// <summary>
        /// Returns one column's texts, read in the list's current display order.
        /// </summary>
        private static string[] Column(ListView list, int column)
        {
            return list.Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray();
        }

        [Fact]
        public void MainFormRunsTheDataAndListsEveryGeneration()
        {
            TestHost.Use();
            Properties.Settings.Default.LastCheckUpdate = DateTime.Now;
            List<string> errors = new List<string>();
            int rowsAfterErrors = -1;
            ListView results = null;
            string best = null;
            string[] sortedByGeneration = null;
            Dialogs.Answer(() =>
            {
                using (MainForm form = new MainForm())
                    form.ShowDialog();
            }, form =>
            {
                // Any other window is taken to be a MessageBoxFa box. Its message is recorded and
                // it is closed with OK so the run can go on.
                if (!(form is MainForm))
                {
                    errors.Add(Dialogs.Message(form));
                    Dialogs.Click(form, "okButton");
                    return;
                }
                TextBox data = Dialogs.Find<TextBox>(form, "txtData");
                CheckedListBox functions = Dialogs.Find<CheckedListBox>(form, "lstFunctions");
                results = Dialogs.Find<ListView>(form, "lstResults");
                Dialogs.Find<NumericUpDown>(form, "numGenerations").Value = 5;
                // Empty input, rows of different lengths and a non-number should each raise one
                // box.
                foreach (string bad in new[] { "", "1 2\n3", "1 x" })
                {
                    data.Text = bad;
                    Dialogs.Click(form, "btnRun");
                }
                // Tabs, extra spaces and a blank line are meant to parse as three rows. With every
                // function unchecked, the run should still raise the fourth box and list nothing.
                data.Text = "1 3\r\n2\t4\r\n\r\n 5  7 \r\n";
                for (int i = 0; i < functions.Items.Count; i++)
                    functions.SetItemChecked(i, false);
                Dialogs.Click(form, "btnRun");
                rowsAfterErrors = results.Items.Count;

                // Only the function at index 3 is enabled for the real run.
                functions.SetItemChecked(3, true);
                Dialogs.Click(form, "btnRun");
                best = Dialogs.Find<TextBox>(form, "txtBest").Text;
                // A click on a column header: the generation column is already ascending, so it reverses.
                typeof(MainForm).GetMethod("lstResults_ColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { results, new ColumnClickEventArgs(0) });
                sortedByGeneration = Column(results, 0);
                form.Close();
            });
            Assert.Equal(4, errors.Count);
            Assert.Equal(0, rowsAfterErrors);
            // Five generations, reversed by the header click.
            Assert.Equal(new[] { "5", "4", "3", "2", "1" }, sortedByGeneration);
            Assert.All(results.Items.Cast<ListViewItem>(), row => Assert.Equal(5, row.SubItems.Count));
            Assert.Contains(best, Column(results, 4));
        }

        [Fact]
        public void ColumnClicksSortNumbersAsNumbersTextAsTextAndASecondClickReverses()
        {
            // Numbers sort by value: -1.5, 9, 10. As text, "10" would come before "9".
            ListViewItem[] items = { new ListViewItem(new[] { "9", "b" }), new ListViewItem(new[] { "10", "c" }), new ListViewItem(new[] { "-1.5", "a" }) };
            ListViewItemComparer comparer = new ListViewItemComparer();
            Func<int, string[]> click = column =>
            {
                // The comparer keeps its state between clicks. A repeated column reverses the
                // order, and a new column starts ascending again, as the fifth click shows.
                comparer.UpdateComparer(column);
                Array.Sort(items, comparer);
                return items.Select(item => item.SubItems[column].Text).ToArray();
            };
            Assert.Equal(new[] { "a", "b", "c" }, click(1));
            Assert.Equal(new[] { "c", "b", "a" }, click(1));
            Assert.Equal(new[] { "-1.5", "9", "10" }, click(0));
            Assert.Equal(new[] { "10", "9", "-1.5" }, click(0));
        }

        [Fact]
        public void HistoryOpensTheChangeList()
        {
            string[] shown = null;
            Dialogs.Answer(() =>
            {
                using (HistoryForm form = new HistoryForm())
                    form.ShowDialog();
            }, form =>
            {
                // Records the window title and the group box caption, then closes the window.
                shown = new[] { form.Text, Dialogs.Find<GroupBox>(form, "groupBox1").Text };
                form.Close();
            });
            // Mono's WebBrowser has no engine to render the page, so only the window and its Load
            // are checked.
            Assert.Equal(new[] { "History", "Changes" }, shown);
        }
    }
}
