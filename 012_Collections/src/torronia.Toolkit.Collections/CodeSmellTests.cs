/*
 * Stores a two-dimensional grid of values that can be addressed by row and column identifiers or
 * by zero-based positions. The identifier lists and the nested cell lists are kept in step: cells
 * holds one inner list per row id, and each inner list holds one slot per column id. As a result,
 * an id's index in its list is also its position in the grid. Lookups by id find positions with a
 * linear IndexOf and then index the grid the same way the positional methods do.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Collections
{
    public class ValueTable<R, C, V>
    {
        /// <summary>
        /// A column's position in this list is also its index inside every inner list of cells.
        /// </summary>
        private List<C> columnIdList;
        private List<R> rowIdList;
        /// <summary>
        /// Row-major storage, read as cells[rowIndex][columnIndex]; its count stays equal to
        /// rowIdList.Count.
        /// </summary>
        private List<List<V>> cells;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValueTable(ICollection<R> rowIds, ICollection<C> columnIds)
        {
            columnIdList = new List<C>(columnIds);
            rowIdList = new List<R>(rowIds);
            cells = new List<List<V>>();
            for (int row = 0; row < rowIdList.Count; row++)
            {
                // Wrapping a new array gives the inner list a Count equal to the column count,
                // filled with default(V), so the indexer can reach every slot instead of throwing.
                cells.Add(new List<V>(new V[columnIdList.Count]));
            }
        }
        public int ColumnCount { [MethodImpl(MethodImplOptions.NoInlining)] get { return columnIdList.Count; } }
        /// <summary>
        /// Returns a new array, so changes to it do not reach the table.
        /// </summary>
        public C[] ColumnIds { [MethodImpl(MethodImplOptions.NoInlining)] get { return columnIdList.ToArray(); } }
        public int RowCount { [MethodImpl(MethodImplOptions.NoInlining)] get { return rowIdList.Count; } }
        public R[] RowIds { [MethodImpl(MethodImplOptions.NoInlining)] get { return rowIdList.ToArray(); } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddColumn()
        {
            // Default ids are accepted and may repeat, but IndexOf finds only the first match, so
            // later duplicates are reachable only by index.
            AddColumn(default(C));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddColumn(C columnId)
        {
            columnIdList.Add(columnId);
            // Extends every existing row by one default slot; for example, 2 rows of 3 become 2
            // rows of 4.
            foreach (List<V> row in cells)
            {
                row.Add(default(V));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRow()
        {
            AddRow(default(R));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRow(R rowId)
        {
            rowIdList.Add(rowId);
            cells.Add(new List<V>(new V[columnIdList.Count]));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            columnIdList.Clear();
            rowIdList.Clear();
            cells.Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ColumnIndexOf(C columnId)
        {
            return columnIdList.IndexOf(columnId);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public V GetValue(R rowId, C columnId)
        {
            int rowIndex = RowIndexOf(rowId);
            int columnIndex = ColumnIndexOf(columnId);
            // IndexOf returns -1 for an unknown id, and this check turns that into an exception
            // instead of an invalid index.
            if (rowIndex < 0 || columnIndex < 0) throw new ArgumentOutOfRangeException();
            return cells[rowIndex][columnIndex];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public V GetValueByIndex(int rowIndex, int columnIndex)
        {
            // Bounds come from the id lists, which match the dimensions of cells.
            if (rowIndex < 0 || columnIndex < 0 || rowIndex >= rowIdList.Count || columnIndex >= columnIdList.Count) { throw new ArgumentOutOfRangeException(); }
            return cells[rowIndex][columnIndex];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int RowIndexOf(R rowId)
        {
            return rowIdList.IndexOf(rowId);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetValue(R rowId, C columnId, V value)
        {
            int rowIndex = RowIndexOf(rowId);
            int columnIndex = ColumnIndexOf(columnId);
            if (rowIndex < 0 || columnIndex < 0) throw new ArgumentOutOfRangeException();
            cells[rowIndex][columnIndex] = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetValueByIndex(int rowIndex, int columnIndex, V value)
        {
            if (rowIndex < 0 || columnIndex < 0 || rowIndex >= rowIdList.Count || columnIndex >= columnIdList.Count) { throw new ArgumentOutOfRangeException(); }
            cells[rowIndex][columnIndex] = value;
        }
    }
}
