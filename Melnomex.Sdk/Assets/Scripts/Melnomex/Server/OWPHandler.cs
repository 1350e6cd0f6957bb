/*
 * Callback contract for server replies, passing the message or exception along with its WWW
 * request.
 */
using System;
using UnityEngine;
using Melnomex.Server.API;

namespace Melnomex.Server
{
	public interface OWPHandler
	{
		void onMessage (OWMessage msg, WWW www);
		
		void onException (Exception e, WWW www);
		
		void onError (OWMessage msg, WWW www);
	}
}
