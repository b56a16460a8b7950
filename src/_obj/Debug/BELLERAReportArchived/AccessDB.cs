/*
 * Runs provider-neutral queries: DBManager builds a connection from a configured connection string
 * and its provider, then fills a DataSet from a command. Calls must go in the order Open,
 * CreateParameters, AddParameters for each slot, then ExecuteDataSet. Execution closes the
 * connection, so each query needs a fresh Open.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;

public class AccessDB
{
    public DBManager dbManager = new DBManager();
}
public class DBManager
{
    /// <summary>
    /// Looked up once per instance; if no entry has this name the setting is null, and Open then
    /// fails.
    /// </summary>
    ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["ConnectionString"];
    DbProviderFactory factory;
    DbConnection connection;
    DbParameter[] parameters;
    public void Open()
    {
        factory = DbProviderFactories.GetFactory(setting.ProviderName);
        connection = factory.CreateConnection();
        connection.ConnectionString = setting.ConnectionString;
        connection.Open();
    }
    public void CreateParameters(int count)
    {
        parameters = new DbParameter[count];
    }
    public void AddParameters(int index, string name, object value, ParameterDirection direction)
    {
        AddParameters(index, name, value, direction, 0);
    }
    public void AddParameters(int index, string name, object value, ParameterDirection direction, int size)
    {
        parameters[index] = factory.CreateParameter();
        parameters[index].ParameterName = name;
        parameters[index].Value = value;
        parameters[index].Direction = direction;
        parameters[index].Size = size;
    }
    public DataSet ExecuteDataSet(CommandType commandType, string commandText)
    {
        DbCommand command = connection.CreateCommand();
        command.CommandType = commandType;
        command.CommandText = commandText;
        // Reuses the array from the last CreateParameters call; nothing clears it between queries.
        command.Parameters.AddRange(parameters);
        DbDataAdapter adapter = factory.CreateDataAdapter();
        adapter.SelectCommand = command;
        DataSet dataSet = new DataSet();
        try { adapter.Fill(dataSet); }
        finally { connection.Close(); }
        return dataSet;
    }
}
