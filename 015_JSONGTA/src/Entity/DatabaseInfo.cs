/*
 * Describes database files by relative path, absolute path, password and a connection string in
 * the Data Source/Version=3 form. The instance constructor computes every derived value once. A
 * static constructor creates one shared instance for each static property on first use of the
 * type, so every caller reads the same objects. Each path is resolved against AppUtility.ExecPath
 * and then passed with its password to GenConnectionString.
 */
using System;
using System.IO;

namespace JSON.GTA.Entity
{
    public class DatabaseInfo
    {
        /// <summary>
        /// Rejects a null or empty path before anything is stored. The derived values never change
        /// afterwards because their setters are private. Path.Combine returns filePath itself when
        /// it is rooted.
        /// </summary>
        public DatabaseInfo(string filePath, string password)
        {
            if (string.IsNullOrEmpty(filePath))
                throw new ArgumentNullException("filePath");

            FilePath = filePath;
            FullFilePath = Path.Combine(AppUtility.ExecPath, filePath);
            Password = password;
            ConnectionString = GenConnectionString(FullFilePath, Password);
        }

        public string FilePath { get; private set; }

        public string FullFilePath { get; private set; }

        public string Password { get; private set; }

        public string ConnectionString { get; private set; }

        public static DatabaseInfo UserDB { get; private set; }

        public static DatabaseInfo LogisticsDB { get; private set; }

        public static DatabaseInfo AliMappingDB { get; private set; }

        public static DatabaseInfo WsAttributeDB { get; private set; }

        public static DatabaseInfo IssueDB { get; private set; }

        public static DatabaseInfo AliBuyerLevel { get; private set; }

        public static DatabaseInfo WSDeclareDB { get; private set; }

        public static DatabaseInfo WSShopDB { get; private set; }

        public static DatabaseInfo FreightDB { get; private set; }

        public static DatabaseInfo FunctionRecordDB { get; private set; }

        public static DatabaseInfo CaiNiaoDB { get; private set; }

        /// <summary>
        /// Runs once, before the first access to any static member. A throw from any of these
        /// constructor calls would leave the whole type unusable. Entries with an empty password
        /// get connection strings without a Password key.
        /// </summary>
        static DatabaseInfo()
        {
            UserDB = new DatabaseInfo("Data\\User.db", "<user-db-password>");
            LogisticsDB = new DatabaseInfo(@"Data\Logistics.db", string.Empty);
            AliMappingDB = new DatabaseInfo(@"Platforms\Ali\Data\AliMapping.db", string.Empty);
            WsAttributeDB = new DatabaseInfo(@"Platforms\Wish\Data\WSProductAttr.db", string.Empty);
            IssueDB = new DatabaseInfo(@"Platforms\Ali\Data\IssueDB.db", @"<db-password>");
            WSDeclareDB = new DatabaseInfo(@"Platforms\Wish\Data\WSDeclare.db", @"<db-password>");
            WSShopDB = new DatabaseInfo(@"Platforms\Wish\Data\WSShop.db", @"<db-password>");
            FreightDB = new DatabaseInfo(@"Data\SmtFreightDB.db", string.Empty);
            FunctionRecordDB = new DatabaseInfo(@"Data\FunctionRecord.db", "<db-password>");
            CaiNiaoDB = new DatabaseInfo(@"Data\CaiNiao.db", "<db-password>");
            AliBuyerLevel = new DatabaseInfo(@"Platforms\Ali\Data\AliBuyerLevels.db", "<db-password>");
        }

        /// <summary>
        /// Example: an empty password gives "Data Source=&lt;full path&gt;;Version=3;", and any
        /// other password gives the same text with "Password=&lt;password&gt;;" appended.
        /// </summary>
        public static string GenConnectionString(string fullFilePath, string password)
        {
            if (string.IsNullOrEmpty(fullFilePath)) throw new ArgumentNullException("fullFilePath");

            if (string.IsNullOrEmpty(password))
            {
                return string.Format("Data Source={0};Version=3;", fullFilePath);
            }
            else
            {
                return string.Format("Data Source={0};Version=3;Password={1};", fullFilePath, password);
            }
        }
    }
}
