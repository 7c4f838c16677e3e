using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace ApiClient
{
    /// <summary>
    /// Represents one framed protocol message, either parsed from received raw data or built for
    /// sending with a header of version, credentials, transaction number and content length.
    /// </summary>
    public class ProtocolMessage : ChunkOutput, IDisposable
    {
        private CodeKind _mt;
        private long? _tid;
        public string Subject;
        public string Text;
        public string Origin;
        public StatusPolicy Tier;
        public int Weight;
        public int Checksum;
        public bool IsComplete;

        private ProtocolMessage(string rawdata, ref Dictionary<long, CodeKind> dic)
        {
            // A valid frame splits into exactly four fields: index 1 is the header text and index
            // 2 the body; any other count leaves the message unparsed with default values.
            var arrayData = rawdata.Split(new[] { Constants.FD }, StringSplitOptions.None);
            if (arrayData.Length != 4) return;
            Text = arrayData[1];
            Subject = arrayData[2];
            // The header's declared length must equal the UTF-8 byte count of the body, so a
            // multibyte character counts more than once; "é" declares 2, not 1.
            Checksum = ParseChecksum(Text);
            if (Checksum != Encoding.UTF8.GetByteCount(Subject))
            {
                // A length mismatch aborts construction, so callers of CreateFromCache must expect
                // an exception for a truncated or corrupt frame.
                throw new Exception();
            }
            Regex reg2 = new Regex(Constants.MessageTypeRegex);
            Regex reg3 = new Regex(Constants.MessageTypeRegex2);
            Match m2 = reg2.Match(Text);
            Match m3 = reg3.Match(Text);
            if (m2.Success)
            {
                this.Tier = (StatusPolicy)Convert.ToInt32(m2.Groups[Constants.StatusRegexIndex].ToString());
                this.Origin = m2.Groups[Constants.OriginIndex].ToString();
                Match m = new Regex(Constants.MessageTransactionIdRegex).Match(Text);
                if (m.Success)
                {
                    this._tid = Convert.ToInt32(m.Groups[Constants.TransactionIdIndex].ToString());
                    // The transaction number must already be a key in the pending dictionary,
                    // otherwise the indexer throws KeyNotFoundException.
                    this.MessageType = dic[Convert.ToInt64(this._tid)];
                    if (m.Groups[Constants.StatusIndex].ToString() == Constants.StatusDone)
                    {
                        this.IsComplete = true;
                        return;
                    }
                    if (m.Groups[Constants.StatusIndex].ToString() == Constants.StatusTimeout)
                    {
                        // Group is never null for a defined group index, so this branch runs even
                        // when the group did not match; an empty capture then makes
                        // Convert.ToInt32 throw.
                        if (m.Groups[Constants.RecordIndex] != null)
                        {
                            this.Weight = Convert.ToInt32(m.Groups[Constants.RecordIndex].ToString());
                            return;
                        }
                    }
                }
            }
            else if (m3.Success)
            {
                // Location keys map unsolicited messages to a kind; several keys share
                // CompletedStatus, and Add throws if two constants hold the same key.
                Dictionary<string, CodeKind> dic2 = new Dictionary<string, CodeKind>();
                dic2.Add(Constants.LocationStatus, CodeKind.CompletedStatus);
                dic2.Add(Constants.LocationSmartCard, CodeKind.ReadSmartCard);
                dic2.Add(Constants.LocationCamera, CodeKind.ReadCameaCardImage);
                dic2.Add(Constants.LocationEngine, CodeKind.ReadEngineImage);
                dic2.Add(Constants.LocationHeight, CodeKind.SetCamaraRobotHeight);
                dic2.Add(Constants.LocationStartWork, CodeKind.StartWork);
                dic2.Add(Constants.LocationReadCardType, CodeKind.ReadCardType);
                dic2.Add(Constants.LocationReadCardNo, CodeKind.ReadCardNo);
                dic2.Add(Constants.LocationReadCardImgPath, CodeKind.CompletedStatus);
                dic2.Add(Constants.LocationReadCardImgBody, CodeKind.CompletedStatus);
                string key = string.Format(Constants.LocationKeyFormat, m3.Groups[Constants.ObjectMessageTypeIndex].ToString(), m3.Groups[Constants.ObjectMessageNameIndex].ToString());
                if (dic2.ContainsKey(key))
                {
                    this.MessageType = dic2[key];
                }
                else
                {
                    LogHelper.Error(LogHelper.DefaultRepository, Constants.LocationNotExist + key);
                    // An unknown location is logged and yields None instead of failing the parse.
                    MessageType = CodeKind.None;
                }
            }
        }

        private string _sdkVersion = Constants.SDKVersion;
        private string _username = "";
        private string _password = "";
        private string _tag = Constants.MessageTag;

        /// <summary>
        /// Builds an outgoing message; the header is assembled once here, so later changes to
        /// Subject do not update the declared length.
        /// </summary>
        private ProtocolMessage(string username, string password, long? tid, string subject, string key = null, CodeKind? mt = null)
        {
            _username = username;
            _password = password;
            Subject = subject;
            if (mt.HasValue)
            {
                MessageType = mt.Value;
            }
            if (tid.HasValue)
            {
                TransactionId = tid;
            }
            Init(subject, key);
        }

        public CodeKind MessageType
        {
            get { return _mt; }
            set { _mt = value; }
        }

        public long? TransactionId
        {
            get { return _tid; }
            set { _tid = value; }
        }

        /// <summary>
        /// Returns the header field of a four-field frame, or an empty string when the field count
        /// differs.
        /// </summary>
        public static string ExtractFirstField(string data)
        {
            string[] arrayData = data.Split(new[] { Constants.FD }, StringSplitOptions.None);
            if (arrayData.Length != 4)
                return string.Empty;
            return arrayData[1];
        }

        /// <summary>
        /// Returns the body field of a four-field frame, or an empty string when the field count
        /// differs.
        /// </summary>
        public static string ExtractSecondField(string data)
        {
            string[] arrayData = data.Split(new[] { Constants.FD }, StringSplitOptions.None);
            if (arrayData.Length != 4)
                return string.Empty;
            return arrayData[2];
        }

        /// <summary>
        /// Returns -1 when no length is found, which never equals a byte count, so the parsing
        /// constructor then throws.
        /// </summary>
        public static int ParseChecksum(string data)
        {
            int rtn = -1;
            Match m = Regex.Match(data, Constants.MessageTransactionId);
            if (m.Success)
            {
                rtn = Convert.ToInt32(m.Groups[Constants.TransactionIdIndex].ToString());
            }
            return rtn;
        }

        public static ProtocolMessage CreateFromCache(string rawdata, Dictionary<long, CodeKind> dic)
        {
            return new ProtocolMessage(rawdata, ref dic);
        }

        public static ProtocolMessage Clone(ProtocolMessage parser)
        {
            return CreateWith(parser._username, parser._password, parser.TransactionId, parser.Subject, parser.MessageType, StringHolder.Text);
        }

        public static ProtocolMessage CreateWith(string username, string password, long? tid, string subject, CodeKind? mt = null, string key = null)
        {
            return new ProtocolMessage(username, password, tid, subject, key, mt);
        }

        /// <summary>
        /// Derive recomputes the header from the original subject in Clone, so replacing Subject
        /// afterwards leaves the declared length stale.
        /// </summary>
        public static ProtocolMessage Derive(ProtocolMessage parser, int index = -1, string text = null, CodeKind? mt = null)
        {
            ProtocolMessage rtn = ProtocolMessage.Clone(parser);
            if (text != null)
            {
                rtn.Subject = TextFormatter.FormatIndexed(index, text);
            }
            if (mt.HasValue)
            {
                rtn.MessageType = mt.Value;
            }
            return rtn;
        }

        private void Init(string content, string key = null)
        {
            object[] args = new object[]
                                {
                                    _sdkVersion,
                                    _username,
                                    _password,
                                    _tag
                                };
            // Header parts are appended in a fixed order: version header, optional transaction
            // number, content length, then optional key.
            Text = Text + string.Format(Constants.HeaderFormat, args);
            string text;
            if (TransactionId.HasValue)
            {
                text = string.Format(Constants.TransactionIdOld, TransactionId);
            }
            else
            {
                text = "";
            }
            Text = Text + text;
            // Length is counted in UTF-8 bytes to match the check made when parsing.
            Text = Text + string.Format(Constants.TransactionIdOldRegex, Encoding.UTF8.GetBytes(content).Length);
            if (!string.IsNullOrEmpty(key))
            {
                Text = Text + string.Format(Constants.TransactionIdRegex, key);
            }
        }

        public string FormatText()
        {
            return string.Format(Constants.HeaderFormatNo, Text, Subject);
        }

        public void Dispose()
        {
        }
    }
}
