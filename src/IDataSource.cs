namespace Mi.RK7
{
    /// <summary>
    /// Raw response texts of the RK7 server's XML interface, or null when a call fails.
    /// </summary>
    public interface IDataSource
    {
        string GetOrderListString(string lastVersion);
        string GetOrderString(string guid);
        string GetMenuItemsString();
    }
}
