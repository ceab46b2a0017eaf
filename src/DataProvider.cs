/*
 * Abstract set of five rating operations for a concrete provider to implement: the two queries
 * return an IDataReader and AddElroVan returns an int.
 */
using System;
using System.Data;

namespace ElmeTo.DNN.Modules.ElroVan.Data
{
	public abstract class DataProvider
	{
		#region Abstract Methods

		public abstract IDataReader ListElroVan(int moduleId);
		public abstract int AddElroVan(int moduleId, int userId, int rate, string ip, DateTime dateAdded);
		public abstract void DeleteElroVan(int rateId);
		public abstract void ClearAllRatings(int moduleId);
		public abstract IDataReader GetRating(int moduleId);

		#endregion
	}
}
