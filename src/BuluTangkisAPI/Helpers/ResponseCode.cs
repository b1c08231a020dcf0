namespace BuluTangkisAPI.Helpers
{
	/// <summary>
	/// The answers DataSynchronizer hands its callers besides the data: a finished sync, a synched
	/// house, and a failure.
	/// </summary>
	public static class ResponseCode
	{
		public const string LOGIN_FINISHED = "onLoginFinished";
		public const string HOUSE_SYNCHED = "onHouseSynched";
		public const string ERROR = "Error";
	}
}
