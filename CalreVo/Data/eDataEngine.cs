namespace CalreVo.Data
{
	/// <summary>
	/// Moteurs de base de données.
	/// </summary>
	public enum eDataEngine
	{
		/// <summary> SQL Server</summary>
		SQLServer = 1
	}
}
