/*
 * Keeps the database connection settings in the appSettings section of the executable's
 * configuration file and runs MySQL statements with them. Query, Execute and Insert each open a
 * fresh connection built from ConnectionString, which rereads the file on every call. Settings
 * saved by SaveSettings therefore take effect on the next call. Arguments always travel as
 * alternating name/value pairs, which Command turns into command parameters.
 */
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace PelraTo.Application.BusinessLogic
{
    /// <summary>
    /// The one connection helper: reads the connection settings from the program's settings file
    /// (appSettings of PelraTo.Application.exe.config) and runs parameterised SQL.
    /// </summary>
    public static class DbHelper
    {
        /// <summary>
        /// Order matters: SaveSettings pairs these keys with its arguments by position.
        /// </summary>
        public static readonly string[] SettingKeys = { "Server", "Port", "Database", "User", "Password" };

        public static Configuration OpenSettings()
        {
            return ConfigurationManager.OpenExeConfiguration(typeof(DbHelper).Assembly.Location);
        }

        public static string GetSetting(string key)
        {
            var setting = OpenSettings().AppSettings.Settings[key];
            // A missing key gives an empty string rather than null. For Port, that empty string
            // makes the uint.Parse in ConnectionString throw a FormatException.
            return setting == null ? "" : setting.Value;
        }

        public static void SaveSettings(string server, string port, string database, string user, string password)
        {
            var config = OpenSettings();
            string[] values = { server, port, database, user, password };
            for (int i = 0; i < SettingKeys.Length; i++)
            {
                // Removing the key first ensures it ends up holding exactly the new value.
                config.AppSettings.Settings.Remove(SettingKeys[i]);
                config.AppSettings.Settings.Add(SettingKeys[i], values[i]);
            }
            // Modified mode writes only the changed settings back to the file.
            config.Save(ConfigurationSaveMode.Modified);
        }

        public static string ConnectionString
        {
            get
            {
                return new MySqlConnectionStringBuilder
                {
                    Server = GetSetting("Server"),
                    Port = uint.Parse(GetSetting("Port")),
                    Database = GetSetting("Database"),
                    UserID = GetSetting("User"),
                    Password = GetSetting("Password"),
                    CharacterSet = "utf8mb4",
                    AllowUserVariables = true
                }.ConnectionString;
            }
        }

        private static MySqlCommand Command(MySqlConnection connection, string sql, object[] args)
        {
            // The i + 1 bound drops a trailing name that has no value. For example, {"@ID", 5,
            // "@X"} adds only @ID = 5.
            var command = new MySqlCommand(sql, connection);
            // args are name/value pairs: "@Name", value, "@Other", value...
            for (int i = 0; i + 1 < args.Length; i += 2)
                command.Parameters.AddWithValue((string)args[i], args[i + 1]);
            return command;
        }

        public static DataTable Query(string sql, params object[] args)
        {
            using (var connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                var table = new DataTable();
                // Load copies every row into the detached table, and the reader is disposed before
                // the connection closes.
                using (var reader = Command(connection, sql, args).ExecuteReader())
                    table.Load(reader);
                return table;
            }
        }

        public static int Execute(string sql, params object[] args)
        {
            using (var connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                return Command(connection, sql, args).ExecuteNonQuery();
            }
        }

        /// <summary>Runs an INSERT and gives the new row's id.</summary>
        public static long Insert(string sql, params object[] args)
        {
            using (var connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                var command = Command(connection, sql, args);
                command.ExecuteNonQuery();
                // LastInsertedId is read from the same command on the same connection, so it is
                // the auto-increment id produced by this insert.
                return command.LastInsertedId;
            }
        }
    }
}
