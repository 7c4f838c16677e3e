namespace ApiClient
{
    /// <summary>
    /// The frame format of ProtocolMessage and the patterns that read it back. A frame is
    /// FD header FD body FD. The header's first line is "TAG/VERSION STATUS ORIGIN": a reply
    /// carries its status and reason there, a request status 0 and its route "/protocol/name".
    /// Then come "s:ID" (transaction id; a reply adds D when done, or T and a count), "l:N" (the
    /// body's length in UTF-8 bytes) and "k:KEY" (optional). A message that the server starts
    /// itself has the first line "EVENT /type/name TAG/VERSION".
    /// </summary>
    public static class Constants
    {
        public const string FD = "\u001e";
        public const string SDKVersion = "1.0";
        public const string MessageTag = "MSG";

        public const string HeaderFormat = "{3}/{0} 0 /{1}/{2}\r\n";
        public const string TransactionIdOld = "s:{0}\r\n";
        public const string TransactionIdOldRegex = "l:{0}\r\n";
        public const string TransactionIdRegex = "k:{0}\r\n";
        public const string HeaderFormatNo = FD + "{0}" + FD + "{1}" + FD;

        public const string MessageTypeRegex = @"^\S+/\S+ (\d+) ([^\r\n]*)\r\n";
        public const int StatusRegexIndex = 1;
        public const int OriginIndex = 2;

        public const string MessageTransactionIdRegex = @"(?m)^s:(\d+)(D|T)?(\d*)\r?$";
        public const string MessageTransactionId = @"(?m)^l:(\d+)\r?$";
        public const int TransactionIdIndex = 1;
        public const int StatusIndex = 2;
        public const int RecordIndex = 3;
        public const string StatusDone = "D";
        public const string StatusTimeout = "T";

        public const string MessageTypeRegex2 = @"^EVENT /([^/\s]+)/(\S+) \S+/\S+\r\n";
        public const int ObjectMessageTypeIndex = 1;
        public const int ObjectMessageNameIndex = 2;
        public const string LocationKeyFormat = "{0}/{1}";
        public const string LocationNotExist = "Unknown location: ";
        public const string LocationStatus = "Device/Status";
        public const string LocationSmartCard = "Device/SmartCard";
        public const string LocationCamera = "Device/Camera";
        public const string LocationEngine = "Device/Engine";
        public const string LocationHeight = "Device/Height";
        public const string LocationStartWork = "Device/StartWork";
        public const string LocationReadCardType = "Card/Type";
        public const string LocationReadCardNo = "Card/No";
        public const string LocationReadCardImgPath = "Card/ImgPath";
        public const string LocationReadCardImgBody = "Card/ImgBody";
    }
}
