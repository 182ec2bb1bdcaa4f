/*
 * Declares the callback shapes and payload structs for reporting upload and download progress,
 * plus the set of HTTP verbs; all of them are plain value carriers with no logic.
 */
namespace DAL
{
    public delegate void WebClientUploadEvent(object sender, UploadEventArgs e);
    public delegate void WebClientDownloadEvent(object sender, DownloadEventArgs e);

    public enum HttpVerb
    {
        GET, POST, PUT, DELETE
    }

    public struct UploadEventArgs
    {
        public long totalBytes;
        public long bytesSent;
        public double sendProgress;
        public double sendSpeed;
    }

    public struct DownloadEventArgs
    {
        public long totalBytes;
        public long bytesReceived;
        public double ReceiveProgress;
        public byte[] receivedBuffer;
        public double receiveSpeed;
    }
}
