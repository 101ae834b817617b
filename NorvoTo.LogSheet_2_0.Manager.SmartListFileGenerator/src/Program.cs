/*
 * Builds a SmartListDataSet in memory and hands it to SmartLists.Save. Main calls four builders in
 * a fixed order because each later step reads rows that an earlier step kept in static fields.
 * Logic operators come first, then data types with their comparison operators, then job fields
 * typed by those data types. Last come the smart lists, which use the "All" operator, the
 * timestamp field and the date operators. Every row gets a fresh Guid, so each run produces new
 * identifiers for the same content.
 */
using System;
using System.Collections.Generic;

using NorvoTo.LogSheet_2_0.Manager.SmartLists;

namespace NorvoTo.LogSheet_2_0.Manager.SmartListFileGenerator
{
	class Program
	{
		/// <summary>
		/// Maps each date ComparisonOperator value to the row created for it, so CreateSmartList
		/// can fetch the row by enum value. Dictionary.Add throws ArgumentException on a repeated
		/// key, so CreateDataTypes can fill it only once per process.
		/// </summary>
		private static Dictionary<ComparisonOperator, SmartListDataSet.ComparisonOperatorRow> m_dateOperators =
			new Dictionary<ComparisonOperator, SmartListDataSet.ComparisonOperatorRow>();

		/// <summary>
		/// The "Time Date Stamp" job field row, set by CreateJobFields and used as the field of
		/// every criterion CreateSmartList adds. It is null until CreateJobFields runs.
		/// </summary>
		private static SmartListDataSet.JobFieldRow m_timestampRow = null;

		/// <summary>
		/// Set by CreateDataTypes and passed by CreateJobFields as each field's type, so
		/// CreateJobFields must run afterwards or these would still be null when passed.
		/// </summary>
		private static SmartListDataSet.DataTypeRow m_numberType = null;
		private static SmartListDataSet.DataTypeRow m_stringType = null;
		private static SmartListDataSet.DataTypeRow m_dateTimeStampType = null;
		private static SmartListDataSet.DataTypeRow m_booleanType = null;

		/// <summary>
		/// Kept so CreateSmartList can give every smart list it adds this logic operator.
		/// </summary>
		private static SmartListDataSet.LogicOperatorRow m_allOperator = null;

		static void Main(string[] args)
		{
			var dataSet = new SmartListDataSet();

			CreateLogicOperators(dataSet);
			CreateDataTypes(dataSet);
			CreateJobFields(dataSet);
			CreateSmartList(dataSet);
			// Called only after all four builders have filled the data set.
			SmartLists.SmartLists.Save(dataSet);
		}

		private static void CreateLogicOperators(SmartListDataSet dataSet)
		{
			// The last argument is a numeric code stored with the row. Rows are added as Any, All,
			// None while their codes are 1, 0, 2, so table order does not follow the code. Only
			// the All row is kept.
			dataSet.LogicOperator.AddLogicOperatorRow(Guid.NewGuid(), "Any", 1);
			m_allOperator = dataSet.LogicOperator.AddLogicOperatorRow(Guid.NewGuid(), "All", 0);
			dataSet.LogicOperator.AddLogicOperatorRow(Guid.NewGuid(), "None", 2);
		}

		private static void CreateDataTypes(SmartListDataSet dataSet)
		{
			// The number given to AddDataTypeRow is the type's code: 1 here, 2 for string, 0 for
			// the date/time stamp, 3 for boolean. Each comparison operator row holds a display
			// name, its data type, an expression fragment with the text placeholder where the
			// compared value sits, and a code. Number codes are 5 to 9.
			m_numberType = dataSet.DataType.AddDataTypeRow(Guid.NewGuid(), 1);
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is Equal To", m_numberType, " = placeholder ", 5);
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Greater Than", m_numberType, " > placeholder ", 6);
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Greater Than Or Equal To", m_numberType, " >= placeholder ", 7);
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Less Than", m_numberType, " < placeholder ", 8);
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Less Than Or Equal To", m_numberType, " <= placeholder ", 9);

			m_stringType = dataSet.DataType.AddDataTypeRow(Guid.NewGuid(), 2);
			// String fragments wrap placeholder in quotes and % wildcards, for example Begins With
			// gives LIKE 'placeholder%', whereas number fragments leave it bare. String codes are
			// 0 to 4.
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Contains", m_stringType, " LIKE '%placeholder%' ", 0);
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Does Not Contain", m_stringType, " NOT LIKE '%placeholder%' ", 1);
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Begins With", m_stringType, " LIKE 'placeholder%' ", 2);
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Ends With", m_stringType, " LIKE '%placeholder' ", 3);
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is Equal To", m_stringType, " = 'placeholder' ", 4);

			// Date operator codes come from the ComparisonOperator enum by an (int) cast rather
			// than literals, and each row is also stored in m_dateOperators. The relative
			// operators, Today through LastYear, use fixed #...# tokens with no placeholder. The
			// last four wrap placeholder in # marks.
			m_dateTimeStampType = dataSet.DataType.AddDataTypeRow(Guid.NewGuid(), 0);
			m_dateOperators.Add(ComparisonOperator.Today, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is Today", m_dateTimeStampType, " = #today# ", (int)ComparisonOperator.Today));
			m_dateOperators.Add(ComparisonOperator.Yesterday, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is Yesterday", m_dateTimeStampType, " = #yesterday# ", (int)ComparisonOperator.Yesterday));
			m_dateOperators.Add(ComparisonOperator.ThisWeek, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is This Week", m_dateTimeStampType, " = #thisWeek# ", (int)ComparisonOperator.ThisWeek));
			m_dateOperators.Add(ComparisonOperator.LastWeek, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is Last Week", m_dateTimeStampType, " = #lastWeek# ", (int)ComparisonOperator.LastWeek));
			m_dateOperators.Add(ComparisonOperator.ThisMonth, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is This Month", m_dateTimeStampType, " = #thisMonth# ", (int)ComparisonOperator.ThisMonth));
			m_dateOperators.Add(ComparisonOperator.LastMonth, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is Last Month", m_dateTimeStampType, " = #lastMonth# ", (int)ComparisonOperator.LastMonth));
			m_dateOperators.Add(ComparisonOperator.ThisYear, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is This Year", m_dateTimeStampType, " = #thisYear# ", (int)ComparisonOperator.ThisYear));
			m_dateOperators.Add(ComparisonOperator.LastYear, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is Last Year", m_dateTimeStampType, " = #lastYear# ", (int)ComparisonOperator.LastYear));
			m_dateOperators.Add(ComparisonOperator.IsOnOrAfter, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is On Or After", m_dateTimeStampType, " >= #placeholder# ", (int)ComparisonOperator.IsOnOrAfter));
			m_dateOperators.Add(ComparisonOperator.IsOnOrBefore, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is On Or Before", m_dateTimeStampType, " <= #placeholder# ", (int)ComparisonOperator.IsOnOrBefore));
			m_dateOperators.Add(ComparisonOperator.IsAfter, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is After", m_dateTimeStampType, " > #placeholder# ", (int)ComparisonOperator.IsAfter));
			m_dateOperators.Add(ComparisonOperator.IsBefore, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is Before", m_dateTimeStampType, " < #placeholder# ", (int)ComparisonOperator.IsBefore));
			m_dateOperators.Add(ComparisonOperator.IsEqualTo, dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is Equal To", m_dateTimeStampType, " = #placeholder# ", (int)ComparisonOperator.IsEqualTo));

			m_booleanType = dataSet.DataType.AddDataTypeRow(Guid.NewGuid(), 3);
			// These fragments have no placeholder: Is True compares with <> 0, so any nonzero
			// value matches, and Is Not True matches only 0. Codes are 24 and 25.
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is True", m_booleanType, " <> 0 ", 24);
			dataSet.ComparisonOperator.AddComparisonOperatorRow(Guid.NewGuid(), "Is Not True", m_booleanType, " = 0 ", 25);
		}

		private static void CreateJobFields(SmartListDataSet dataSet)
		{
			// Arguments are the display name, the name used as a column, and one of the data type
			// rows. Display and column names can differ, as with Color and colour, or Printer and
			// device_name.
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Application", "app_name", m_stringType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Billing ID", "billing_id", m_stringType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Color", "colour", m_booleanType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Copies", "copy_count", m_numberType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Cups ID", "cups_job_id", m_stringType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Device URI", "device_uri", m_stringType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Document Name", "document_name", m_stringType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Duplex", "duplex", m_booleanType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Host Name", "host_name", m_stringType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Media", "media", m_stringType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Media Type", "media_type", m_stringType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Pages", "page_count", m_numberType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Page Height", "page_size_height", m_numberType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Page Width", "page_size_width", m_numberType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Printer", "device_name", m_stringType);
			// The only row kept, and the only field given the date/time stamp type, so it is the
			// one field the date operators can be paired with here.
			m_timestampRow = dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "Time Date Stamp", "job_time_stamp", m_dateTimeStampType);
			dataSet.JobField.AddJobFieldRow(Guid.NewGuid(), "User", "login_name", m_stringType);
		}

		private static void CreateSmartList(SmartListDataSet dataSet)
		{
			// Each smart list gets a single criterion: the timestamp field, a date operator from
			// the dictionary, the parent list row and an empty value string. The relative date
			// fragments contain no placeholder to fill. The dictionary indexer throws
			// KeyNotFoundException if the enum key was never added in CreateDataTypes.
			var today = dataSet.SmartList.AddSmartListRow(Guid.NewGuid(), "Today", m_allOperator);
			dataSet.SmartListCriteria.AddSmartListCriteriaRow(Guid.NewGuid(), m_timestampRow, m_dateOperators[ComparisonOperator.Today], today, "");

			var thisMonth = dataSet.SmartList.AddSmartListRow(Guid.NewGuid(), "This Month", m_allOperator);
			dataSet.SmartListCriteria.AddSmartListCriteriaRow(Guid.NewGuid(), m_timestampRow, m_dateOperators[ComparisonOperator.ThisMonth], thisMonth, "");

			var lastMonth = dataSet.SmartList.AddSmartListRow(Guid.NewGuid(), "Last Month", m_allOperator);
			dataSet.SmartListCriteria.AddSmartListCriteriaRow(Guid.NewGuid(), m_timestampRow, m_dateOperators[ComparisonOperator.LastMonth], lastMonth, "");
		}
	}
}
