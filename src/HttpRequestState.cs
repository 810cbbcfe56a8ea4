// State of one HttpRequest download.
using System.IO;
using System.Net;

public class HttpRequestState
{
    public HttpWebRequest mRequest;
    public HttpWebResponse mResponse;
    public Stream mStreamResponse;
    public byte[] mBufferRead;

    public HttpRequestState()
    {
        // Each instance gets its own 4096-byte buffer, so two states never share a read buffer.
        mBufferRead = new byte[4096];
    }
}
