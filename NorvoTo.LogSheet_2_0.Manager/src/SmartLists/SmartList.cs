using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NorvoTo.LogSheet_2_0.Manager.SmartLists
{
    [Serializable]
    public struct SmartList
    {
        public List<SmartListCondition> Conditions;
        public String Name;
        public String Operator;

        public string GetFilter()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (SmartListCondition condition in this.Conditions)
            {
                stringBuilder.Append(condition.GetFilter());
                stringBuilder.Append(SmartListCondition.ConversionTable[this.Operator]);
            }
            // Drops the trailing operator. An empty Conditions list gives an empty filter, which
            // shows every job; ConversionTable is only filled once some condition has run.
            if (stringBuilder.Length > 0)
                stringBuilder.Remove(stringBuilder.Length - SmartListCondition.ConversionTable[this.Operator].Length, SmartListCondition.ConversionTable[this.Operator].Length);
            return stringBuilder.ToString();
        }
    }
}
