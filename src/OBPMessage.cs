using System;
using System.Text;

namespace OBP_Library_V2
{
    /// <summary>
    /// Base of every message: a request frame, a reply frame and the transport that carries them.
    /// Subclasses fill the request before calling base.Send() and read the reply after it.
    /// </summary>
    public class OBPMessage
    {
        /// <summary>
        /// The transport; null leaves Send, SendOnly and ReceiveOnly returning false.
        /// </summary>
        protected ISendReceive mIO = null;

        /// <summary>
        /// Whether Send reads a reply after writing the request; set by each subclass.
        /// </summary>
        protected bool mHasResponse = false;

        protected OBPBuffer mRequest;
        protected OBPBuffer mResponse;

        public OBPMessage(uint messageType)
            : this(messageType, null, new OBPBuffer(), new OBPBuffer())
        {
        }

        public OBPMessage(uint messageType, ISendReceive io)
            : this(messageType, io, new OBPBuffer(), new OBPBuffer())
        {
        }

        public OBPMessage(uint messageType, OBPBuffer request, OBPBuffer response)
            : this(messageType, null, request, response)
        {
        }

        /// <summary>
        /// The request is stamped with the message type here, because subclasses fill the rest of
        /// it before base.Send().
        /// </summary>
        public OBPMessage(uint messageType, ISendReceive io, OBPBuffer request, OBPBuffer response)
        {
            mIO = io;
            mRequest = request;
            mResponse = response;
            mRequest.MessageType = messageType;
        }

        /// <summary>
        /// The reply frame of the last receive.
        /// </summary>
        public OBPBuffer Response
        {
            get { return mResponse; }
        }

        /// <summary>
        /// Writes the request and, when the message has a reply, reads it.
        /// </summary>
        /// <returns>False when there is no transport or it fails.</returns>
        public virtual bool Send()
        {
            return WriteRequest() && (!mHasResponse || ReadResponse());
        }

        /// <summary>
        /// Writes the request only; ReceiveOnly reads the reply later.
        /// </summary>
        public virtual bool SendOnly()
        {
            return WriteRequest();
        }

        /// <summary>
        /// Reads the reply to a request that SendOnly wrote.
        /// </summary>
        public virtual bool ReceiveOnly()
        {
            return ReadResponse();
        }

        /// <summary>
        /// Decodes UTF-8 up to the first zero byte.
        /// </summary>
        public static string BytesToString(byte[] bytes)
        {
            return BytesToString(bytes, bytes.Length);
        }

        /// <summary>
        /// Decodes UTF-8 up to the first zero byte, from at most maxLength bytes.
        /// </summary>
        public static string BytesToString(byte[] bytes, int maxLength)
        {
            int length = Math.Min(bytes.Length, maxLength);
            int zero = Array.IndexOf(bytes, (byte)0, 0, length);
            return Encoding.UTF8.GetString(bytes, 0, (zero < 0) ? length : zero);
        }

        private bool WriteRequest()
        {
            if (mIO == null)
            {
                return false;
            }
            // The device answers only a request that asks for a reply.
            mRequest.Flags = mHasResponse ? OBPBuffer.FLAG_REPLY_WANTED : (ushort)0;
            mRequest.ComputeChecksum();
            mRequest.SetFooter();
            return mIO.Send(mRequest.IOBuffer, mRequest.FrameLength);
        }

        private bool ReadResponse()
        {
            return (mIO != null) && mIO.Receive(mResponse.IOBuffer);
        }
    }
}
