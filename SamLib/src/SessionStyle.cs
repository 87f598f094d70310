/*
 * The session kinds CreateSession accepts: stream, datagram or raw.
 */
namespace SamLib
{
    public enum SessionStyle
    {
        Stream,
        Datagram,
        Raw
    };
}
