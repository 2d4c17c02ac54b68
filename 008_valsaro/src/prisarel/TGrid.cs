/*
 * Stores a row count and a column count as a value type. Equality compares both fields. A
 * "rows;columns" text form is written by ToString and parsed back by the string constructor.
 */
using System;

namespace prisarel
{
    public struct TGrid
    {
        public int rows;
        public int columns;

        public TGrid(int rows, int columns)
        {
            this.rows = rows;
            this.columns = columns;
        }


        public TGrid(string grid)
        {
            // A struct constructor must assign every field on every path, so both start at 0.
            // Null, empty, or text without exactly two parts stays 0;0. A part that does not parse
            // as an int, read with the current culture, becomes 0.
            this.rows = 0;
            this.columns = 0;
            if(grid !=null && grid != "")
            {
                var parts = grid.Split(';');
                if(parts.Length == 2)
                {
                    int.TryParse(parts[0].Trim(), out this.rows);
                    int.TryParse(parts[1].Trim(), out this.columns);
                }
            }
        }
        public override string ToString()
        {
            return rows.ToString() + ";" + columns.ToString();
        }
        public static bool operator !=(TGrid g1, TGrid g2)
        {
            return ((g1.rows != g2.rows) ||
                (g1.columns != g2.columns));
        }


        public static bool operator ==(TGrid g1,TGrid g2)
        {
            return ((g1.rows == g2.rows) &&
                (g1.columns == g2.columns));

        }

        public override bool Equals(object other)
        {
            return (((other is TGrid)) && ((((TGrid)other) == this)));
        }

        public override int GetHashCode()
        {
            // Every grid hashes to 0, which stays consistent with == for any field values.
            return 0;
        }
    }
}
