namespace NorvoTo.LogSheet_2_0.Manager.SmartLists
{
    public static class SmartLists
    {
        /// <summary>
        /// Writes the whole data set, schema included, to SmartListDataSet.xml in the working directory.
        /// </summary>
        public static void Save(SmartListDataSet dataSet)
        {
            dataSet.WriteXml(dataSet.DataSetName + ".xml", System.Data.XmlWriteMode.WriteSchema);
        }
    }
}
