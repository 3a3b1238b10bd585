namespace CyvaRia
{
    /// <summary>
    /// Parameters of a database connection
    /// </summary>
    public interface IConnParam
    {
        string ConnectionString { get; }
    }
}
