/*
 * Converts chat messages to and from a dictionary with four byte keys, 0 to 3, holding user id,
 * nickname, timestamp and message text. Serialize builds that dictionary from the caller's strings
 * and stamps it with DateTime.Now passed through ChatExtensions.ToUnixTime. Deserialize casts each
 * entry back into a ChatMessage whose setters are private. ToString turns the timestamp back into
 * a date for display.
 */
using System;
using System.Collections.Generic;

public class ChatMessage
{
    private const byte USER_ID      = 0;
    private const byte NICKNAME     = 1;
    private const byte TIMESTAMP    = 2;
    private const byte MESSAGE      = 3;

    private ChatMessage(string userId, string nickName, double timeStamp, string message)
    {
        UserId      = userId;
        NickName    = nickName;
        TimeStamp   = timeStamp;
        Message     = message;
    }

    public string UserId
    {
        get;
        private set;
    }

    public string NickName
    {
        get;
        private set;
    }

    public double TimeStamp
    {
        get;
        private set;
    }

    public string Message
    {
        get;
        private set;
    }

    public static ChatMessage Deserialize( object msg )
    {
        // Any payload that isn't a Dictionary<byte, object> gives null. A dictionary missing one
        // of the four keys throws instead, because the indexer and casts are unchecked. So does
        // one holding the wrong types, for example a timestamp that isn't a boxed double.
        if( msg is Dictionary<byte, object> )
        {
            Dictionary<byte, object> protocol = ( Dictionary<byte, object> )msg;
            return new ChatMessage( ( string )protocol[ USER_ID ],
                                    ( string )protocol[ NICKNAME ],
                                    ( double )protocol[ TIMESTAMP ],
                                    ( string )protocol[ MESSAGE ] );
        }

        return null;
    }

    public static object Serialize( string userId, string nickName, string message )
    {
        Dictionary<byte, object> protocol = new Dictionary<byte, object>();
        protocol.Add( USER_ID, userId );
        protocol.Add( NICKNAME, nickName );
        protocol.Add( TIMESTAMP, ChatExtensions.ToUnixTime( System.DateTime.Now ) );
        protocol.Add( MESSAGE, message );

        return protocol;
    }

    public override string ToString()
    {
        return string.Format( "[{0}] [{1}] [{2}] [{3}]", UserId, NickName, ChatExtensions.ToDateTime( TimeStamp ), Message );
    }
}
