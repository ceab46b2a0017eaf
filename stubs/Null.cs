// Stand-in for the DotNetNuke host's null values: -1 for an int, a null or empty string.
namespace DotNetNuke.Common.Utilities
{
	public class Null
	{
		public static object GetNull(object objField, object objDBNull)
		{
			return objField is null or -1 or "" ? objDBNull : objField;
		}
	}
}
