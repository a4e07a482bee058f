/*
 * Holds the MySQL access for product configuration rows, each with a name, type, XML text,
 * checksum, modified time and PlanIO issue number. The static constructor builds the connection
 * string once, and every method then opens its own connection and closes it before returning. Rows
 * are found by full config_name or by the number after the last dot in that name together with the
 * type. Write failures are rethrown as plain Exceptions that carry the original exception's full
 * text.
 */
using telmeren.Security;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace telmeren.Ikelo.ConfigUpdate
{
    static class DataBase
    {
        private static bool isInitialized;
        private static string connectionString;

        private static void Init()
        {
            // Each connection setting is stored encrypted in an inline XML block and decrypted on
            // its own before being joined into the connection string.
            XDocument document = XDocument.Parse("<Settings><server>ENCRYPTED_SERVER_PLACEHOLDER</server><user>ENCRYPTED_USER_PLACEHOLDER</user><database>ENCRYPTED_DATABASE_PLACEHOLDER</database><password>ENCRYPTED_PASSWORD_PLACEHOLDER</password></Settings>");
            string server = Encryptor.Decrypt(document.Root.Element("server").Value);
            string database = Encryptor.Decrypt(document.Root.Element("database").Value);
            string user = Encryptor.Decrypt(document.Root.Element("user").Value);
            string password = Encryptor.Decrypt(document.Root.Element("password").Value);

            connectionString = "SERVER=" + server + ";" + "DATABASE=" + database + ";" + "UID=" + user + ";" + "PASSWORD=" + password + ";SslMode=Preferred;";
            isInitialized = true;
        }

        /// <summary>
        /// Runs once, before the first use of any member, so every query method can rely on
        /// connectionString being built. If parsing or decryption throws here, the type fails to
        /// initialize and every later call raises TypeInitializationException.
        /// </summary>
        static DataBase()
        {
            isInitialized = false;
            connectionString = "";
            if (!isInitialized)
            {
                Init();
            }
        }

        /// <summary>
        /// Returns the config names of one product type, newest modification first. The modified
        /// column is selected only for ordering. The list is empty when no row matches.
        /// </summary>
        internal static List<string> GetProducts(ProductTypes type)
        {
            List<string> products = new List<string>();
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();

                MySqlCommand cmd = new MySqlCommand("SELECT config_name, modified FROM product_configuration WHERE type_id = @type ORDER BY modified DESC", conn);
                // The enum is passed as a short, which is the form type_id is compared in
                // everywhere in this class.
                cmd.Parameters.AddWithValue("@type", (short)type);
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        products.Add((string)reader["config_name"]);
                    }
                }
            }
            return products;
        }

        /// <summary>
        /// Throws IndexOutOfRangeException when no row has this name. If several rows share the
        /// name, only the first one read is parsed.
        /// </summary>
        internal static XDocument GetXml(string name)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();

                MySqlCommand cmd = new MySqlCommand("SELECT config_xml FROM product_configuration WHERE config_name = @name", conn);
                cmd.Parameters.AddWithValue("@name", name);
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.HasRows)
                    {
                        throw new IndexOutOfRangeException(string.Format("Cannot find Xml for SensorMat with name {0}", name));
                    }

                    reader.Read();
                    return XDocument.Parse((string)reader["config_xml"]);
                }
            }
        }

        /// <summary>
        /// Inserts a new row and returns true on success. A failed insert is rethrown as an
        /// Exception whose message is the full text of the original, stack trace included.
        /// </summary>
        internal static bool Upload(string name, ProductTypes type, XDocument xDoc, string chkSum)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();

                using (MySqlCommand spCommand = new MySqlCommand(string.Format("INSERT INTO product_configuration " +
                        "(config_name, config_xml, type_id, checksum " +
                        ") VALUES (@v1,@v2,@v3,@v4)"), conn))
                {
                    spCommand.Parameters.AddWithValue("@v1", name);
                    spCommand.Parameters.AddWithValue("@v2", xDoc.ToString());
                    spCommand.Parameters.AddWithValue("@v3", (short)type);
                    spCommand.Parameters.AddWithValue("@v4", chkSum);

                    try
                    {
                        spCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.ToString());
                    }

                    return true;
                }
            }
        }


        internal static bool Update(int ikeloID, ProductTypes type, XDocument xDoc, string chkSum, DateTime modified)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();

                // The row is chosen by the number after the last dot in config_name. INSTR on the
                // reversed name counts how many characters follow that dot, and SUBSTR takes that
                // many from the end. For example, 'Mat.Ikelo.1042' reversed has its dot at
                // position 5, so the last 4 characters, '1042', are cast to a signed integer and
                // compared with @id.
                using (MySqlCommand spCommand = new MySqlCommand(string.Format("UPDATE product_configuration " +
                    "SET config_xml = @v1, checksum = @v2, modified = @v3 " +
                    "WHERE cast(SUBSTR(config_name,-(INSTR(REVERSE(config_name), '.') - 1),(INSTR(REVERSE(config_name), '.') - 1)) as signed) = @id AND type_id = @type"
                ), conn))
                {
                    spCommand.Parameters.AddWithValue("@v1", xDoc.ToString());
                    spCommand.Parameters.AddWithValue("@v2", chkSum);
                    // The modified time comes from the caller rather than from the database clock.
                    spCommand.Parameters.AddWithValue("@v3", modified);
                    spCommand.Parameters.AddWithValue("@id", ikeloID);
                    spCommand.Parameters.AddWithValue("@type", (short)type);

                    try
                    {
                        int rowCount = spCommand.ExecuteNonQuery();
                        // Exactly one row must change. Zero or several matches throw here, and the
                        // catch below wraps that exception again, so the caller sees this message
                        // nested inside the text of another Exception.
                        if (rowCount != 1)
                        {
                            throw new Exception(string.Format("Problem updating XML to database. {0} rows affected >> please check !", rowCount));
                        }

                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.ToString());
                    }

                    return true;
                }
            }
        }

        /// <summary>
        /// Uses the same suffix extraction as Update, inside a derived table so the computed
        /// ikeloID alias can be filtered. Returns -1 when no row matches or PlanIO is NULL.
        /// Otherwise it returns the first row's value.
        /// </summary>
        internal static short GetPlanIOIssueID(int IkeloID, ProductTypes type)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();

                MySqlCommand cmd = new MySqlCommand("SELECT * FROM (SELECT cast(SUBSTR(config_name,-(INSTR(REVERSE(config_name), '.') - 1),(INSTR(REVERSE(config_name), '.') - 1)) as signed) AS ikeloID, PlanIO FROM product_configuration WHERE type_id = @type) AS innerTable "
                    + "WHERE ikeloID = @id", conn);
                cmd.Parameters.AddWithValue("@type", (short)type);
                cmd.Parameters.AddWithValue("@id", IkeloID);
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.HasRows)
                        return -1;

                    reader.Read();

                    if (reader["PlanIO"].GetType() == typeof(DBNull))
                        return -1;

                    // Unboxing to short only succeeds if the provider returns the column as a
                    // 16-bit integer.
                    return (short)reader["PlanIO"];
                }
            }
        }

        /// <summary>
        /// Unlike the lookup by ID and type, this matches the full config_name. It returns false
        /// when the update reports no affected rows.
        /// </summary>
        internal static bool SetPlanIOIssueID(string name, short id)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();

                using (MySqlCommand cmd = new MySqlCommand("UPDATE product_configuration SET PlanIO = @v1 WHERE config_name = @name", conn))
                {
                    cmd.Parameters.AddWithValue("@v1", id);
                    cmd.Parameters.AddWithValue("@name", name);

                    try
                    {
                        if (cmd.ExecuteNonQuery() == 0)
                            return false;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.ToString());
                    }
                    return true;
                }
            }
        }
    }
}
