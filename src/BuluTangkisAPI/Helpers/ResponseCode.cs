namespace BuluTangkisAPI.Helpers
{
	/// <summary>
	/// The answers DataSynchronizer hands its callers besides the data: a finished sync, a synched
	/// house, a failed sync, and a refused sign-in.
	/// </summary>
	public static class ResponseCode
	{
		public const string LOGIN_FINISHED = "onLoginFinished";
		public const string HOUSE_SYNCHED = "onHouseSynched";
		public const string SYNCH_FAILED = "onSynchFailed";
		public const string ERROR = "Error";
	}
}
