using System.Configuration;
using System.Data;
using Npgsql;

namespace MinoTia.EVS.DAL
{
    public static class CodingSystemsDAL
    {
        /// <summary>
        /// Calls the database function named like the result set with the first row of the
        /// parameter set, column by column, and fills the result set's table from what it returns.
        /// </summary>
        public static D GetData<D, P>(P parameter, int commandTimeout) where D : DataSet, new() where P : DataSet
        {
            D result = new D();
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["EVS"].ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(result.DataSetName, connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = commandTimeout;
                DataRow row = parameter.Tables[0].Rows[0];
                foreach (DataColumn column in row.Table.Columns)
                    command.Parameters.AddWithValue(column.ColumnName, row[column]);
                new NpgsqlDataAdapter(command).Fill(result.Tables[0]);
            }
            return result;
        }
    }
}
