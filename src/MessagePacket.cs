/*
 * Frames messages for the socket link. PacketPack encrypts the body with AES and puts a 17-byte
 * big-endian header in front of it. PacketHeadUnpack reads that header back and then replaces
 * buffer with an empty array sized to the body. Reading moves the shared cursor p through GetArr,
 * so the fields must be read in header order. WriteInt32 and ReadInt32 undo each other.
 */
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Collections.Generic;

//网络包类
public class MessagePacket {
	
	public byte b1;
	public byte b2;
	public byte b3;

	public byte matchID;	
	public byte protocolV;
	public int svrV;
	public int bodyLength;
	public int protocolID;
	public int retry_times=0;

	public int bufferSize;  //buffer length
	public int bodyBufferSize;
	
	public int bufferPoint;
	public byte[] buffer;
	public byte[] bodyBuffer;
	
	public NetCall callBack;

	/// <summary>
	/// Read cursor into buffer, shared by PacketHeadUnpack and GetArr.
	/// </summary>
	int p = 0;
	
	//是否已经加密了
	bool encrypted = false;
	
	public MessagePacket(int bs) {
		CreateBuffer(bs);
	}
	
	/// <summary>
	/// bodyBufferSize counts the body plus the 4-byte protocolID field. A null messagebody throws
	/// here. b1, b2, b3 and matchID stay 0 unless they are set.
	/// </summary>
	public MessagePacket(byte proversion, int svrversion, int proid, byte[] messagebody, NetCall nc) {
		protocolV = proversion;
		svrV = svrversion;
		protocolID = proid;
		bodyBufferSize = messagebody.Length + 4;
		bodyBuffer = messagebody;
		callBack = nc;
	}
	
	public void TestCastHead() {
		// Keeps everything after the first 17 bytes, the header size that PacketPack writes, and
		// logs each kept byte. buffer must hold at least 17 bytes.
		byte[] cArr = new byte[this.buffer.Length - 17];
		for(int i = 0;i<this.buffer.Length - 17;i++) {
			Debuger.Log(this.buffer[i+17]);
			cArr[i] = this.buffer[i+17];
		}
		this.buffer = cArr;
	}
	
	//创建指定长度的缓冲
	public void CreateBuffer(int size) {
		// Resets the fill position and replaces any earlier buffer contents.
		this.bufferPoint = 0;
		this.bufferSize = size;
		this.buffer = new byte[bufferSize];
	}
	
	//解包消息头
	public void PacketHeadUnpack() {
		// CreateBuffer does not reset p, so p continues from wherever earlier reads stopped.
		this.b1 = buffer[p++];
		this.b2 = buffer[p++];
		this.b3 = buffer[p++];
		this.matchID = buffer[p++];
		// The fifth header byte lands here, but the 4-byte protocolID read below overwrites it.
		this.protocolID = buffer[p++];
		this.svrV = ReadInt32(GetArr(4, buffer));
		this.bodyLength = ReadInt32(GetArr(4, buffer));
		// The wire length also counts the 4-byte protocolID, so a value of 36 leaves 32 body
		// bytes.
		this.bodyLength -= 4;
		this.protocolID = ReadInt32(GetArr(4, this.buffer));
		if(this.bodyLength < 0) {
			throw new System.IO.InvalidDataException("Invalid packet body length: " + this.bodyLength);
		}
		CreateBuffer(this.bodyLength);
	}
	
	//封装包
	public void PacketPack(string key) {
		byte[] b = AESTool.Encrypt_AES(key, this.bodyBuffer);
		// The +4 covers the protocolID field that follows the length, which PacketHeadUnpack
		// subtracts again.
		int iBodyLength = b.Length + 4;
		List<byte> lstBuffer = new List<byte>();
		lstBuffer.Add(this.b1);
		lstBuffer.Add(this.b2);
		lstBuffer.Add(this.b3);
		lstBuffer.Add(this.matchID);
		lstBuffer.Add(this.protocolV);
		lstBuffer.AddRange(WriteInt32(this.svrV));
		lstBuffer.AddRange(WriteInt32(iBodyLength));
		lstBuffer.AddRange(WriteInt32(this.protocolID));
		lstBuffer.AddRange(b);
		this.buffer = lstBuffer.ToArray();
		this.bufferSize = this.buffer.Length;
	}
	
	/// <summary>
	/// Copies length bytes starting at p and advances p. Reading past the end of sarr throws
	/// IndexOutOfRangeException.
	/// </summary>
	private byte[] GetArr(int length,byte[] sarr) {
		byte[] result = new byte[length] ;
		for(int i=0;i<length;i++) {
			result[i] = sarr[p];
			p++;
		}
		return result;
	}
	
	//从byte[]数组中读取4个字节，求int值
	public int ReadInt32(byte[] i) {
		// Big-endian: {0,0,1,2} gives 258, and four 0xFF bytes give -1.
		int result = 0;
		result |= ((i[0] & 0xff) << 24);
		result |= ((i[1] & 0xff) << 16);
		result |= ((i[2] & 0xff) << 8);
		result |= (i[3] & 0xff);
		return result;
	}
	
	//读取2个byte[]的short值
	public short ReadShort(byte[] i) {
		int result = 0;
		result |= ((i[0] & 0xff) << 8);
		result |= (i[1] & 0xff);
		// The cast keeps the low 16 bits, so bytes 0xFF,0xFE give -2.
		return (short)result;
	}

	/// <summary>
	/// Writes the most significant byte first, so 258 becomes {0,0,1,2}.
	/// </summary>
	public byte[] WriteInt32(int i) {
		byte[] result = new byte[4];
		result[0] = (byte)(i >> 24);
		result[1] = (byte)(i >> 16 & 0xff);
		result[2] = (byte)(i >> 8 & 0xff);
		result[3] = (byte)(i & 0xff);
		
		return result;
	}

	public byte[] WriteShort(short s) {
		int i = (int)s;
		byte[] result = new byte[2];
		result[0] = (byte)(i >> 8 & 0xff);
		result[1] = (byte)(i & 0xff);
		return result;
	}
}
