using System;
using System.Data;

namespace NorvoTo.LogSheet_2_0.Manager.SmartLists
{
    /// <summary>
    /// Typed data set of smart lists: logic operators, data types with their comparison operators,
    /// job fields, and the smart lists with their criteria. A row passed to an Add...Row method is
    /// the parent of the new row.
    /// </summary>
    public class SmartListDataSet : DataSet
    {
        public SmartListDataSet()
        {
            this.DataSetName = "SmartListDataSet";
            this.Tables.Add(this.LogicOperator = new LogicOperatorDataTable());
            this.Tables.Add(this.DataType = new DataTypeDataTable());
            this.Tables.Add(this.ComparisonOperator = new ComparisonOperatorDataTable());
            this.Tables.Add(this.JobField = new JobFieldDataTable());
            this.Tables.Add(this.SmartList = new SmartListDataTable());
            this.Tables.Add(this.SmartListCriteria = new SmartListCriteriaDataTable());
            // Relations are added only after all six tables are in the set, since a relation needs
            // both tables in the same DataSet. Each one also puts a foreign key on the child, so
            // parent rows must be added before the rows that point at them.
            Relate(this.DataType, this.ComparisonOperator, "DataTypeID");
            Relate(this.DataType, this.JobField, "DataTypeID");
            Relate(this.LogicOperator, this.SmartList, "LogicOperatorID");
            Relate(this.JobField, this.SmartListCriteria, "JobFieldID");
            Relate(this.ComparisonOperator, this.SmartListCriteria, "ComparisonOperatorID");
            Relate(this.SmartList, this.SmartListCriteria, "SmartListID");
        }

        public LogicOperatorDataTable LogicOperator { get; private set; }
        public DataTypeDataTable DataType { get; private set; }
        public ComparisonOperatorDataTable ComparisonOperator { get; private set; }
        public JobFieldDataTable JobField { get; private set; }
        public SmartListDataTable SmartList { get; private set; }
        public SmartListCriteriaDataTable SmartListCriteria { get; private set; }

        private void Relate(DataTable parent, DataTable child, string column)
        {
            // Names come out like "DataType_ComparisonOperator_DataTypeID". No two calls share a
            // parent, child and column, so no name repeats; a repeat would throw.
            this.Relations.Add(parent.TableName + "_" + child.TableName + "_" + column, parent.Columns["ID"], child.Columns[column]);
        }

        /// <summary>
        /// A table keyed by the Guid column "ID", whose rows are of type TRow.
        /// </summary>
        public abstract class Table<TRow> : DataTable where TRow : DataRow
        {
            /// <summary>
            /// Builds the typed row for NewRow; the cast in Add relies on it returning TRow.
            /// </summary>
            private Func<DataRowBuilder, TRow> m_newRow;

            protected Table(string name, Func<DataRowBuilder, TRow> newRow, params string[] columns) : base(name)
            {
                m_newRow = newRow;
                // The primary key makes Rows.Add reject a null or duplicate ID.
                this.PrimaryKey = new DataColumn[] { this.Columns.Add("ID", typeof(Guid)) };
                // Every other column is a Guid if its name ends with "ID" and a string otherwise,
                // so "Column" stays a string. Subclasses retype "Value" straight after.
                foreach (string column in columns)
                    this.Columns.Add(column, column.EndsWith("ID") ? typeof(Guid) : typeof(string));
            }

            /// <summary>
            /// Adds a row of the values given in column order; a parent row stands for its ID.
            /// </summary>
            protected TRow Add(params object[] values)
            {
                TRow row = (TRow)this.NewRow();
                // Index i is the column position, so values must follow column order with the ID
                // first. Extra values throw, and missing trailing ones stay DBNull.
                for (int i = 0; i < values.Length; i++)
                    row[i] = values[i] is DataRow ? ((DataRow)values[i])["ID"] : values[i];
                // Throws when a referenced parent ID is not yet in its parent table.
                this.Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                // Must name the same type m_newRow builds, as DataTable uses it when it makes
                // arrays of rows.
                return typeof(TRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return m_newRow(builder);
            }
        }

        public class LogicOperatorDataTable : Table<LogicOperatorRow>
        {
            /// <summary>
            /// Value is retyped to int while the table is still empty.
            /// </summary>
            public LogicOperatorDataTable() : base("LogicOperator", b => new LogicOperatorRow(b), "Name", "Value") { Columns["Value"].DataType = typeof(int); }
            public LogicOperatorRow AddLogicOperatorRow(Guid ID, string Name, int Value) { return Add(ID, Name, Value); }
        }

        public class DataTypeDataTable : Table<DataTypeRow>
        {
            public DataTypeDataTable() : base("DataType", b => new DataTypeRow(b), "Value") { Columns["Value"].DataType = typeof(int); }
            public DataTypeRow AddDataTypeRow(Guid ID, int Value) { return Add(ID, Value); }
        }

        public class ComparisonOperatorDataTable : Table<ComparisonOperatorRow>
        {
            public ComparisonOperatorDataTable() : base("ComparisonOperator", b => new ComparisonOperatorRow(b), "Name", "DataTypeID", "Template", "Value") { Columns["Value"].DataType = typeof(int); }
            /// <summary>
            /// Arguments follow the column order: ID, Name, DataTypeID, Template, Value.
            /// </summary>
            public ComparisonOperatorRow AddComparisonOperatorRow(Guid ID, string Name, DataTypeRow parentDataTypeRow, string Template, int Value) { return Add(ID, Name, parentDataTypeRow, Template, Value); }
        }

        public class JobFieldDataTable : Table<JobFieldRow>
        {
            public JobFieldDataTable() : base("JobField", b => new JobFieldRow(b), "Name", "Column", "DataTypeID") { }
            public JobFieldRow AddJobFieldRow(Guid ID, string Name, string Column, DataTypeRow parentDataTypeRow) { return Add(ID, Name, Column, parentDataTypeRow); }
        }

        public class SmartListDataTable : Table<SmartListRow>
        {
            public SmartListDataTable() : base("SmartList", b => new SmartListRow(b), "Name", "LogicOperatorID") { }
            public SmartListRow AddSmartListRow(Guid ID, string Name, LogicOperatorRow parentLogicOperatorRow) { return Add(ID, Name, parentLogicOperatorRow); }
        }

        public class SmartListCriteriaDataTable : Table<SmartListCriteriaRow>
        {
            public SmartListCriteriaDataTable() : base("SmartListCriteria", b => new SmartListCriteriaRow(b), "JobFieldID", "ComparisonOperatorID", "SmartListID", "Value") { }
            public SmartListCriteriaRow AddSmartListCriteriaRow(Guid ID, JobFieldRow parentJobFieldRow, ComparisonOperatorRow parentComparisonOperatorRow, SmartListRow parentSmartListRow, string Value)
            {
                return Add(ID, parentJobFieldRow, parentComparisonOperatorRow, parentSmartListRow, Value);
            }
        }

        /// <summary>
        /// Internal constructors leave row creation to the tables in this class.
        /// </summary>
        public class LogicOperatorRow : DataRow { internal LogicOperatorRow(DataRowBuilder rb) : base(rb) { } }
        public class DataTypeRow : DataRow { internal DataTypeRow(DataRowBuilder rb) : base(rb) { } }
        public class ComparisonOperatorRow : DataRow { internal ComparisonOperatorRow(DataRowBuilder rb) : base(rb) { } }
        public class JobFieldRow : DataRow { internal JobFieldRow(DataRowBuilder rb) : base(rb) { } }
        public class SmartListRow : DataRow { internal SmartListRow(DataRowBuilder rb) : base(rb) { } }
        public class SmartListCriteriaRow : DataRow { internal SmartListCriteriaRow(DataRowBuilder rb) : base(rb) { } }
    }
}
