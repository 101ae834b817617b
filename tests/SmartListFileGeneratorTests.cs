using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace LogSheet.Tests
{
    public class SmartListFileGeneratorTests
    {
        /// <summary>
        /// The generator writes SmartListDataSet.xml into its working directory; the file is read
        /// only after the process exits.
        /// </summary>
        static DataSet Generate(string folder)
        {
            Directory.CreateDirectory(folder);
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Shared.Bin, "SmartListFileGenerator.exe") + "\"") { UseShellExecute = false, WorkingDirectory = folder };
            using (var p = Process.Start(info))
                p.WaitForExit();
            var dataSet = new DataSet();
            dataSet.ReadXml(Path.Combine(folder, "SmartListDataSet.xml"));
            return dataSet;
        }

        [Fact]
        public void GeneratorSavesTheSmartListDataSetWithFreshIds()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            DataSet first = Generate(folder);

            Assert.Equal(new[] { 3, 4, 25, 17, 3, 3 }, new[] { "LogicOperator", "DataType", "ComparisonOperator", "JobField", "SmartList", "SmartListCriteria" }
                .Select(t => first.Tables[t].Rows.Count));
            foreach (DataRow criterion in first.Tables["SmartListCriteria"].Rows)
            {
                DataRow field = criterion.GetParentRow("JobField_SmartListCriteria_JobFieldID");
                DataRow op = criterion.GetParentRow("ComparisonOperator_SmartListCriteria_ComparisonOperatorID");
                Assert.Equal("Time Date Stamp", field["Name"]);
                // Each criterion's operator must be one made for its field's data type.
                Assert.Equal(field["DataTypeID"], op["DataTypeID"]);
            }
            Assert.Equal("Is This Month", first.Tables["SmartListCriteria"].Rows[1].GetParentRow("ComparisonOperator_SmartListCriteria_ComparisonOperatorID")["Name"]);

            // A second run in the same folder overwrites the file and must give different IDs.
            DataSet second = Generate(folder);
            Assert.NotEqual(first.Tables["SmartList"].Rows[0]["ID"], second.Tables["SmartList"].Rows[0]["ID"]);
        }
    }
}
