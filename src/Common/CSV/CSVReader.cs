/*
 * Parses CSV text in one pass, keeping the current row and field and whether the reader is inside
 * quotes. Each character either extends the field, closes the field on a comma, or ends the row on
 * a line feed. EndRow flushes the last field and drops rows that held nothing.
 */
using System.Collections.Generic;
using System.Text;

namespace Zalvevex.Common.CSV
{
    /// <summary>
    /// Splits CSV text into rows of fields. Fields may be quoted; inside quotes, commas and line
    /// breaks are kept and a doubled quote stands for one quote. Empty lines are skipped.
    /// </summary>
    public static class CSVReader
    {
        public static List<string[]> Parse(string text)
        {
            var rows = new List<string[]>();
            var row = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            bool rowHasData = false;

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                    {
                        field.Append(c);
                    }
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                    {
                        // A doubled quote inside quotes adds one quote and skips the second, so
                        // "b""c" gives b"c.
                        field.Append('"');
                        i++;
                    }
                    else
                    {
                        // A lone quote only leaves quoted mode, and later characters join the same
                        // field, so "ab"cd gives abcd.
                        quoted = false;
                    }
                    continue;
                }

                switch (c)
                {
                    // A quote opens quoting even in mid-field and marks the row as data, so a line
                    // holding only "" yields one empty field.
                    case '"':
                        quoted = true;
                        rowHasData = true;
                        break;
                    case ',':
                        row.Add(field.ToString());
                        field.Clear();
                        // A trailing comma still counts, so a,  gives the two fields a and an
                        // empty one.
                        rowHasData = true;
                        break;
                    // Outside quotes a carriage return is dropped, so CRLF text splits like LF
                    // text; inside quotes it is kept.
                    case '\r':
                        break;
                    case '\n':
                        EndRow(rows, row, field, rowHasData);
                        rowHasData = false;
                        break;
                    default:
                        field.Append(c);
                        rowHasData = true;
                        break;
                }
            }

            // Flushes text that has no final line feed; an unclosed quote makes the rest of the
            // text one field.
            EndRow(rows, row, field, rowHasData);
            return rows;
        }

        private static void EndRow(List<string[]> rows, List<string> row, StringBuilder field, bool rowHasData)
        {
            // A blank line adds no row, but the buffers are still cleared.
            if (rowHasData)
            {
                row.Add(field.ToString());
                rows.Add(row.ToArray());
            }
            row.Clear();
            field.Clear();
        }
    }
}
