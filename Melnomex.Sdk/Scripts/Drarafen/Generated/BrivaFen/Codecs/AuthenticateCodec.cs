using Melnomex.Server.API;
using Melnomex.Server.Util;

namespace Melnomex.Server.Codecs
{
	/// <summary>
	/// Codec for the "rtp.authenticate" message. Each of the four keys below holds one credential
	/// block, and every block is optional.
	/// </summary>
	public class AuthenticateCodec : CodecSupport
	{
		public const string GUEST = "guest";
		public const string FB = "fb";
		public const string LOCAL = "local";
		public const string RECONNECT = "reconnect";

		public AuthenticateCodec() : base ( "rtp.authenticate", typeof ( Authenticate ) )
		{

		}


		public override void decode ( JsonObject json, object obj )
		{
			// The RTPBody base fields are decoded into the same object first, so the credential
			// fields are added on top of them.
			this.factory.decode ( json, typeof ( RTPBody ), obj );
			Authenticate output = (Authenticate) obj;
			// A key that is present but null counts as absent and leaves the property unchanged.
			// Each block is checked on its own, so several can be set at once.
			if ( json.has ( GUEST ) && json.get ( GUEST, false ) != null)
			{
				output.Guest = (GuestAuthInfo)this.getFactory().decode((JsonObject)json.getChild(GUEST), typeof(GuestAuthInfo));
			}
						if ( json.has ( FB ) && json.get ( FB, false ) != null)
			{
				output.Fb = (FacebookAuthInfo)this.getFactory().decode((JsonObject)json.getChild(FB), typeof(FacebookAuthInfo));
			}
						if ( json.has ( LOCAL ) && json.get ( LOCAL, false ) != null)
			{
				output.Local = (LocalUserAuthInfo)this.getFactory().decode((JsonObject)json.getChild(LOCAL), typeof(LocalUserAuthInfo));
			}
						if ( json.has ( RECONNECT ) && json.get ( RECONNECT, false ) != null)
			{
				output.Reconnect = (ReconnectAuthInfo)this.getFactory().decode((JsonObject)json.getChild(RECONNECT), typeof(ReconnectAuthInfo));
			}
						output.Json = json;
		}

		public override void encode ( object obj, JsonObject json )
		{
			// The base fields are written first, in the same order that decode reads them.
			this.factory.encode ( obj, typeof ( RTPBody ), json );
			Authenticate input = (Authenticate) obj;
			// A null credential block is left out of the JSON rather than written as null, so
			// absence survives a round trip.
			if ( input.Guest != null )
			{
				json.put ( GUEST, this.getFactory().encode(input.Guest, typeof(GuestAuthInfo)));
			}
						if ( input.Fb != null )
			{
				json.put ( FB, this.getFactory().encode(input.Fb, typeof(FacebookAuthInfo)));
			}
						if ( input.Local != null )
			{
				json.put ( LOCAL, this.getFactory().encode(input.Local, typeof(LocalUserAuthInfo)));
			}
						if ( input.Reconnect != null )
			{
				json.put ( RECONNECT, this.getFactory().encode(input.Reconnect, typeof(ReconnectAuthInfo)));
			}
					}
	}
}
