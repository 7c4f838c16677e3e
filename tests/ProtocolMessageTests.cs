/*
 * Round-trips messages through FormatText and CreateFromCache and parses raw frames built from
 * Constants.FD, where FD opens the header block, separates it from the body and closes the frame.
 * CreateFromCache gets a map from transaction id to CodeKind, and the tests check what it reads
 * from that map, the status line, the l: length header and an EVENT path.
 */
using System.Collections.Generic;
using ApiClient;
using Xunit;

public class ProtocolMessageTests
{
    [Fact]
    public void FormattedMessageReadsBackWithSameIdKindAndSubject()
    {
        // The é checks that non-ASCII text in the subject survives formatting and parsing
        // unchanged.
        string subject = "<Request><Name>é</Name></Request>";
        string text = ProtocolMessage.CreateWith("Auth", "LoginStart", 7, subject, CodeKind.Code101, "key1").FormatText();

        // Id 7 is mapped to Code101 so that the parsed kind can be compared with the kind given to
        // CreateWith.
        ProtocolMessage parsed = ProtocolMessage.CreateFromCache(text, new Dictionary<long, CodeKind> { { 7, CodeKind.Code101 } });

        Assert.Equal(7, parsed.TransactionId);
        Assert.Equal(CodeKind.Code101, parsed.MessageType);
        Assert.Equal(subject, parsed.Subject);
        Assert.Equal("/Auth/LoginStart", parsed.Origin);
        Assert.False(parsed.IsComplete);
    }

    [Fact]
    public void ReplyStatusAndDoneMarkAreRead()
    {
        string body = "<Reply/>";
        // With id 3 mapped to Code2, the test expects the s: header of this reply to resolve to
        // that kind and to mark the message complete.
        string raw = Constants.FD + "MSG/1.0 400 Bad Request\r\ns:3D\r\nl:8\r\n" + Constants.FD + body + Constants.FD;

        ProtocolMessage parsed = ProtocolMessage.CreateFromCache(raw, new Dictionary<long, CodeKind> { { 3, CodeKind.Code2 } });

        Assert.Equal(400, (int)parsed.Tier);
        Assert.Equal("Bad Request", parsed.Origin);
        Assert.True(parsed.IsComplete);
        Assert.Equal(CodeKind.Code2, parsed.MessageType);
    }

    [Fact]
    public void WrongDeclaredLengthThrows()
    {
        // The l: header claims 99 while the body <a/> has 4 characters, so parsing is expected to
        // throw.
        string raw = Constants.FD + "MSG/1.0 200 OK\r\nl:99\r\n" + Constants.FD + "<a/>" + Constants.FD;

        Assert.ThrowsAny<System.Exception>(() => ProtocolMessage.CreateFromCache(raw, new Dictionary<long, CodeKind>()));
    }

    [Fact]
    public void FieldsAndChecksumComeFromWellFormedFramesOnly()
    {
        string text = ProtocolMessage.CreateWith("Auth", "Ping", null, "<p/>").FormatText();

        Assert.Equal("<p/>", ProtocolMessage.ExtractSecondField(text));
        Assert.StartsWith("MSG/1.0 0 /Auth/Ping", ProtocolMessage.ExtractFirstField(text));
        // 4 matches the length of the body <p/>.
        Assert.Equal(4, ProtocolMessage.ParseChecksum(ProtocolMessage.ExtractFirstField(text)));

        // Text without FD framing, a frame with no body, and a header with no l: line give the
        // empty or -1 results.
        Assert.Equal(string.Empty, ProtocolMessage.ExtractFirstField("no frame"));
        Assert.Equal(string.Empty, ProtocolMessage.ExtractSecondField(Constants.FD + "a" + Constants.FD));
        Assert.Equal(-1, ProtocolMessage.ParseChecksum("MSG/1.0 0 /a/b\r\n"));
    }

    [Fact]
    public void UnknownServerEventGetsKindNone()
    {
        string raw = Constants.FD + "EVENT /Device/Nowhere MSG/1.0\r\nl:0\r\n" + Constants.FD + Constants.FD;
        string known = Constants.FD + "EVENT /Card/No MSG/1.0\r\nl:0\r\n" + Constants.FD + Constants.FD;

        // Both calls pass an empty map, so the kind can only come from the EVENT path.
        Assert.Equal(CodeKind.None, ProtocolMessage.CreateFromCache(raw, new Dictionary<long, CodeKind>()).MessageType);
        Assert.Equal(CodeKind.ReadCardNo, ProtocolMessage.CreateFromCache(known, new Dictionary<long, CodeKind>()).MessageType);
    }
}
