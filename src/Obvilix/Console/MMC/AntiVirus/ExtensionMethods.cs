/*
 * Extension helpers for the console's anti-virus views. FilterRows narrows a grid bound through a
 * BindingSource to rows where any non-date column contains a typed text. GetDescription turns an
 * enum value into display text through its DescriptionAttribute resource key.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace Obvilix.Console.MMC.AntiVirus
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Returns silently when the grid or its data source is null, and does nothing when the
        /// source is not a BindingSource. The filter must be non-null, because Replace is called on
        /// it.
        /// </summary>
        public static void FilterRows(this DataGridView dataGridView, string filter)
        {
            if (dataGridView == null || dataGridView.DataSource == null)
                return;

            // Removes characters that would otherwise act as wildcards or quotes inside the LIKE
            // expression built below.
            filter = filter.Replace("%", "").Replace("*", "").Replace("'", "").Replace("[", "");

            if (dataGridView.DataSource is BindingSource)
            {
                BindingSource bindingSource = (BindingSource)dataGridView.DataSource;
                string filterString = "";
                // Joins one LIKE test per column with OR. For example, columns Name and Path with
                // the filter "ab" give "[Name] LIKE '*ab*' OR [Path] LIKE '*ab*'". DateTime
                // columns and the "Index" column are left out.
                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    if (col.ValueType != typeof(System.DateTime) && !col.Name.Equals("Index"))
                    {
                        if (!String.IsNullOrEmpty(filterString))
                            filterString += " OR ";
                        filterString += string.Format("[{0}] LIKE '*{1}*'", col.Name, filter.Trim());
                    }

                }
                try
                {
                    // Any exception from applying the expression is swallowed, so the caller never
                    // sees a bad filter.
                    bindingSource.Filter = filterString;
                }
                catch (Exception)
                { }
            }
        }


        public static string GetDescription(this Enum enumObject)
        {
            // Finds the enum member by its ToString name through reflection and reads its
            // DescriptionAttribute. The description text is used as a resource key, not shown
            // directly.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])enumObject.GetType().GetField(enumObject.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
                return enumObject.ToString();
            return AntiVirusResourceMgr.GetString(attributes[0].Description);
        }


    }
}
