/*
 * Implements the module's data access over SQL Server stored procedures. The constructor reads the
 * platform's default "data" provider settings once, fixing the connection string and the owner and
 * qualifier prefixes. Each public method then builds a procedure name from owner, qualifier and a
 * fixed name, and hands its arguments to the Data Application Block's SqlHelper, which maps them
 * by position onto the procedure's parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using DotNetNuke;
using DotNetNuke.Framework.Providers;
using DotNetNuke.Common.Utilities;
using Microsoft.ApplicationBlocks.Data;

namespace ElmeTo.DNN.Modules.ElroVan.Data
{
	public class SqlDataProvider : DataProvider
	{
		#region Private Methods

		/// <summary>
		/// Turns the platform's null sentinel for the field's type into DBNull.Value so the
		/// procedure receives SQL NULL, and leaves other values as they are.
		/// </summary>
		private object GetNull(Object Field)
		{
			return DotNetNuke.Common.Utilities.Null.GetNull(Field, DBNull.Value);
		}

		#endregion

		#region Constructors

		public SqlDataProvider()
		{
			// Read the configuration specific information for this provider
			Provider objProvider = (Provider)_providerConfiguration.Providers[_providerConfiguration.DefaultProvider];

            // A named application setting wins over the inline connectionString attribute only
            // when both the attribute name and that setting are non-empty.
            if (objProvider.Attributes["connectionStringName"] != "" && ConfigurationSettings.AppSettings[objProvider.Attributes["connectionStringName"]] != "")
            {
                _connectionString = ConfigurationSettings.AppSettings[objProvider.Attributes["connectionStringName"]];
            }
            else
            {
                _connectionString = objProvider.Attributes["connectionString"];
            }
            _providerPath = objProvider.Attributes["providerPath"];
			_objectQualifier = objProvider.Attributes["objectQualifier"];

			if (_objectQualifier != "" && _objectQualifier.EndsWith("_") == false)
			{
				// The trailing underscore lets the qualifier be prefixed straight onto procedure
				// names, e.g. "dnn" becomes "dnn_" giving "dnn_ElroVanList".
				_objectQualifier += "_";
			}
            _databaseOwner = objProvider.Attributes["databaseOwner"];

            if (_databaseOwner != "" && _databaseOwner.EndsWith(".") == false)
            {
                // The trailing dot makes the owner a schema prefix, e.g. "dbo" becomes "dbo."
                // giving "dbo.dnn_ElroVanList".
                _databaseOwner += ".";
            }
		}

		#endregion

        #region Private Members

        private const string providerType = "data";
        private string _connectionString;
        private string _providerPath;
        private string _objectQualifier;
        private string _databaseOwner;
        private ProviderConfiguration _providerConfiguration = ProviderConfiguration.GetProviderConfiguration(providerType);

        #endregion

        #region Public Properties

        public string ConnectionString
        {
            get { return _connectionString; }
        }

        public string ProviderPath
        {
            get { return _providerPath; }
        }

        public string ObjectQualifier
        {
            get { return _objectQualifier; }
        }

        public string DatabaseOwner
        {
            get { return _databaseOwner; }
        }

        #endregion

        #region Public Methods

        public override IDataReader ListElroVan(int moduleId)
        {
            // Argument values are matched to the procedure's parameters by position, so their
            // order must follow the procedure's declaration.
            return Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteReader(ConnectionString, DatabaseOwner + ObjectQualifier + "ElroVanList", moduleId);
        }
        
        public override int AddElroVan(int moduleId, int userId, int rate, string ip, DateTime dateAdded)
        {
            // userId and ip pass through GetNull so sentinel values are stored as NULL; the scalar
            // result is turned into text and parsed, so a result that is not an integer throws.
            return Int32.Parse(Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteScalar(ConnectionString, DatabaseOwner + ObjectQualifier + "ElroVanAdd", moduleId, GetNull(userId), rate, GetNull(ip), dateAdded).ToString());
        }

        public override void DeleteElroVan(int rateId)
        {
            Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(ConnectionString, DatabaseOwner + ObjectQualifier + "ElroVanDelete", rateId);
        }

        public override void ClearAllRatings(int moduleId)
        {
            // This procedure name uses the plural "ElroVans", unlike the other calls.
            Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteNonQuery(ConnectionString, DatabaseOwner + ObjectQualifier + "ElroVansClear", moduleId);
        }

        public override IDataReader GetRating(int moduleId)
        {
            // The caller owns the returned reader and must close it to release the connection.
            return Microsoft.ApplicationBlocks.Data.SqlHelper.ExecuteReader(ConnectionString, DatabaseOwner + ObjectQualifier + "ElroVanDetails", moduleId);
        }
        
        #endregion
	}
}
