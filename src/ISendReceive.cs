namespace OBP_Library_V2
{
    /// <summary>
    /// The transport that the library's caller hands in: a USB pipe, a serial port or a socket in a
    /// real application. It moves whole frames; OBPMessage builds and reads them with OBPBuffer.
    /// </summary>
    public interface ISendReceive
    {
        /// <summary>
        /// Writes the first length bytes of buffer, one request frame.
        /// </summary>
        /// <returns>False when the transport fails.</returns>
        bool Send(byte[] buffer, int length);

        /// <summary>
        /// Reads one reply frame into buffer, starting at byte 0.
        /// </summary>
        /// <returns>False when the transport fails or no reply came.</returns>
        bool Receive(byte[] buffer);
    }
}
