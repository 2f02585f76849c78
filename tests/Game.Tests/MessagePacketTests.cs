/*
 * Packs a packet under a key, then unpacks only its first 17 bytes as a head and checks that the
 * ids and body length come back, and that the bytes after the head decrypt to the original body.
 */
using System.Text;
using Xunit;

public class MessagePacketTests
{
    // The 17-byte head: b1..b3, matchID, protocolV, svrV, length (body + 4), protocolID, all big-endian.
    [Fact]
    public void PackedHeadUnpacksToTheSameIdsAndBody()
    {
        string key = "0123456789abcdef";
        byte[] body = Encoding.UTF8.GetBytes("dragon");
        MessagePacket sent = new MessagePacket(3, 7, 1001, body, null);
        sent.matchID = 42;
        sent.PacketPack(key);

        byte[] wire = sent.buffer;
        Assert.Equal(42, wire[3]);
        // 1001 is 0x3E9, so the big-endian protocolID fills bytes 13 to 16 as 0, 0, 3, 0xE9.
        Assert.Equal(new byte[] { 0, 0, 3, 0xE9 }, wire[13..17]);

        MessagePacket head = new MessagePacket(17);
        System.Array.Copy(wire, head.buffer, 17);
        head.PacketHeadUnpack();
        Assert.Equal(42, head.matchID);
        Assert.Equal(7, head.svrV);
        Assert.Equal(1001, head.protocolID);
        Assert.Equal(wire.Length - 17, head.bodyLength);
        Assert.Equal(body, AESTool.Decrypt_AES(key, wire[17..]));
    }
}
