namespace NorvoTo.LogSheet_2_0.Manager.SmartLists
{
    /// <summary>
    /// The date comparison operators of a smart-list criterion, valued as their rows in SmartListDataSet.
    /// </summary>
    public enum ComparisonOperator
    {
        Today = 10,
        Yesterday = 11,
        ThisWeek = 12,
        LastWeek = 13,
        ThisMonth = 14,
        LastMonth = 15,
        ThisYear = 16,
        LastYear = 17,
        IsOnOrAfter = 19,
        IsOnOrBefore = 20,
        IsAfter = 21,
        IsBefore = 22,
        IsEqualTo = 23
    }
}
