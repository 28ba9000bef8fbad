/*
 * Compares two log messages one column at a time for sorting a log list. The columns and their
 * directions come from the base comparer through GetSortColumnList and sortColumns. The first
 * column whose values differ decides the result, and a descending column negates the text
 * comparison. Any exception, such as an argument that is not a LogMessage, makes the pair compare
 * as equal.
 */
using System;
using System.Collections.Generic;

namespace CommonUI.ViewModels.LogViewer
{
    /// <summary>
    /// Sort List by properties contained in log messages
    /// </summary>
    class Sorter : ListCustomComparer
    {
        public override int Compare(object x, object y)
        {
            try
            {
                LogMessage Log1 = (LogMessage)x;
                LogMessage Log2 = (LogMessage)y;
                string TestCompare1 = string.Empty;
                string TestCompare2 = string.Empty;

                int TotalCompare = 0;
                List<string> SortColumns = GetSortColumnList();
                foreach (string columnName in SortColumns)
                {
                    switch (columnName)
                    {
                        case "LoggerLevel":
                            // The level is compared through its string form, so the order follows
                            // that text and not any numeric value.
                            TestCompare1 = Log1.LoggerLevel.ToString();
                            TestCompare2 = Log2.LoggerLevel.ToString();
                            break;
                        case "Sender":
                            TestCompare1 = Log1.Sender;
                            TestCompare2 = Log2.Sender;
                            break;
                        case "System":
                            TestCompare1 = Log1.System;
                            TestCompare2 = Log2.System;
                            break;
                        case "Message":
                            TestCompare1 = Log1.MessageText;
                            TestCompare2 = Log2.MessageText;
                            break;
                        case "DateTime":
                            // Compared as round-trip ISO 8601 text, which sorts in chronological order.
                            TestCompare1 = Log1.DateTime.ToString("o");
                            TestCompare2 = Log2.DateTime.ToString("o");
                            break;
                    }
                    if (sortColumns[columnName] == SortDirection.Ascending)
                    {
                        // string.Compare with no options is culture-sensitive and case-aware, and
                        // it treats null as less than any string.
                        TotalCompare = string.Compare(TestCompare1, TestCompare2);
                    }
                    else
                    {
                        // For example, Sender "A" against "B" gives a negative value; a descending
                        // column negates it to a positive one, so "B" sorts first.
                        TotalCompare = -1 * string.Compare(TestCompare1, TestCompare2);
                    }
                    if (TotalCompare != 0)   //determines if there is a  change
                    {
                        break;        //So break out because the change will sort it is in the intended order.
                    }
                }
                // Stays 0 when every listed column is equal or when no sort columns are set.
                return TotalCompare;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
