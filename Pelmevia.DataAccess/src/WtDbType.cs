namespace Pelmevia.DataAccess
{
    /// <summary>
    /// Type codes of a table object's fields.
    /// </summary>
    public enum WtDbType
    {
        VarChar = 0,
        Int = 1,
        Decimal = 2,
        DateTime = 3,
        Blob = 5
    }
}
