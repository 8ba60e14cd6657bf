// Stand-in for the maker's GenericDataGridView control: a DataGridView with the members the plug-in uses.
using System.ComponentModel;
using System.Windows.Forms;

namespace GenericDataGridView
{
    public class GenericDataGridView : DataGridView
    {
        public GenericDataGridView() { }

        public GenericDataGridView(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Comma-separated names of the columns bound to the data connection.</summary>
        public string DataColumns { get; set; }
        public string DataColumnsTable { get; set; }
        public object DataConnection { get; set; }
        public string DBDateFormat { get; set; }

        /// <summary>Adds a drop-down column offering the given items.</summary>
        public void AddCombo(string name, string headerText, string[] items)
        {
            DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
            column.Name = name;
            column.HeaderText = headerText;
            column.Items.AddRange(items);
            Columns.Add(column);
        }
    }
}
