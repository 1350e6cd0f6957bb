// AUTO GENERATED FILE - DO NOT MODIFY
// Changes will be overwritten

namespace Melnomex {
	/// <summary>
	/// These are const, so their values are copied into any assembly that uses them; rebuild those
	/// assemblies after a change.
	/// </summary>
	public class Info
	{
		public const string ClientVersion = "1.0.32-SNAPSHOT";
		public const string ServerVersion = "2.20.0-SNAPSHOT";
		public const string Server = "1185D233";
		public const string ServerName = "testhost";
		public const string UrlPrefix = "http://testhost.example:8080/";
		public const string GitHash = "LEGACY";
		public const string BuildTimestamp = "2016-02-10 12:30:57";
	}
}
