namespace Melnomex.API {
/**
<strong>CHAT:</strong>Defines error codes specific to CHAT service.<br/>
<br/>
0. The client has no Admin privileges. <br/>
1. The specified user is not present in chat room. <br/>
2. Admin tried to ban himself. <br/>
3. Admin tried to kick himself. <br/>
4. User hasn't joined chat room yet. <br/>
5. User has already joined the chat room. <br/>
6. User tried to join room with which he has been banned. <br/>
7. Invalid property type specified in chat:setProperty. <br/>
8. Error code specific to user circumstances.

**/
public abstract class CHATError
{
    /// <summary>
    /// Entry n in the list above is code 8001 + n. Entry 0 is NOT_ADMIN (8001) and entry 8 is
    /// BARRED_FROM_CHAT (8009). Keep the list and the numbers in step so that mapping holds.
    /// </summary>
    public const int NOT_ADMIN = 8001;		// admin privileges required
	public const int USER_NOT_PRESENT = 8002;		// specified user no present in chat room
	public const int CANT_BAN_SELF = 8003;		// admin tried to ban himself
	public const int CANT_KICK_SELF = 8004;		// admin tried to kick himself
	public const int NOT_JOINED = 8005;		// user hasn't joined chat room yet
	public const int ALREADY_JOINED = 8006;		// user has already joined the chat room
	public const int BANNED_FROM_ROOM = 8007;		// user tried to join room with which he has been banned
	public const int INVALID_PROPERTY_TYPE = 8008;		// invalid property type specified in chat:setProperty
	public const int BARRED_FROM_CHAT = 8009;          // error code specific to user circumstance
}
}
