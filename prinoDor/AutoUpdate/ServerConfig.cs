namespace prinoDor.AutoUpdate
{
    /// <summary>
    /// The update the client hands over: the zip's size in bytes, its file name, the server folder
    /// it lies in (ending in '/') and the client software id.
    /// </summary>
    public class ServerConfig
    {
        public int Size { get; set; }
        public string FileName { get; set; }
        public string Url { get; set; }
        public int Client_soft_id { get; set; }

        public ServerConfig(int size, string fileName, string url, int clientSoftId)
        {
            Size = size;
            FileName = fileName;
            Url = url;
            Client_soft_id = clientSoftId;
        }
    }
}
