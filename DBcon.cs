/*
 * Declares a public class whose only member is an empty parameterless constructor.
 */
using System.Data.SqlClient;

public class DBcon
{
	public DBcon()
	{
	}
}
