using System;

namespace Melnomex.Server.Util
{
	/**
	 * Defines an adapter template for classes that serialize / deserialize
	 * to and from Javascript Object Notation form.
	 */
	public interface Codec
	{

		/**
		* Decodes the given JSON into an object of a known class.
		*
		* @param json
		*            JSON from which to decode.
		* @return Object created from the given JSON.
		*/
		object decode(JsonObject json);
		
		/**
		* Decodes the given JSON into the known class.
		*
		* @param json
		*            JSON from which to decode.
		*/
		void decode(JsonObject json, object obj);
		
		/// <summary>
		/// Returns a new JsonObject. The two-argument form fills an existing one.
		/// </summary>
		JsonObject encode(object obj);
		
		void encode(object obj, JsonObject json);

		/// <summary>
		/// Pairs this JSON type name with the CLR type from getObjectType.
		/// </summary>
		string getJsonType();

		Type getObjectType();

		CodecFactory getFactory();

		/// <summary>
		/// Stores the factory that getFactory returns.
		/// </summary>
		void setFactory(CodecFactory factory);
	}
}
