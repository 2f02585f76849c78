/*
 * Keeps one TCP connection to a game server: a connect that blocks for up to a timeout, sends that
 * report success as soon as they are issued, and a receive loop that reads a 17-byte head, unpacks
 * it, reads the body, hands the packet to MessageManager.instance and starts the next head. The
 * receive callbacks share the socket and receiving fields with CloseConnection, which clears both
 * so that callbacks still pending after a close return without acting. Socket errors go through
 * CatchException, which records the native code and closes. StartConnect must run before SendMsg
 * or the receive loop, since both use socket.
 */
using System;
using System.Net;
using System.Net.Sockets;

//socket connect
public class SocketConnect {

	private Socket socket=null;
	
	//message manager
	private MessageManager gc;
	
	private IPAddress ipAddress;
	private IPEndPoint ipe;
	
	private bool isBusy = false;
	public int connectTime = 0;
	
	private string name;
	private string ip;
	private int port;

	private DateTime waitConn;

	private int connectTimeout = 5000;
	private bool needShutdown = false;
	private MessagePacket receiving; // the packet the open connection reads into; none once it is being closed

	public SocketConnect(string ip, int port) {
		this.name = name;
		this.ip = ip;
		this.port = port;
		
		// A host name that is not an address literal is resolved through DNS, and the first listed
		// address is used.
		if(!IPAddress.TryParse(ip, out this.ipAddress)) {
			IPHostEntry ipHostInfo = Dns.GetHostEntry(ip);
			ipAddress = ipHostInfo.AddressList[0];
		} 
		ipe = new IPEndPoint(ipAddress, port);
	}
	
	//开始连接
	public void StartConnect() {
		try {
			Debuger.Log("Connect GameServer: " + ipAddress + ":" + port);
			//发起连接
			socket = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			IAsyncResult result = socket.BeginConnect(ipe, new AsyncCallback(ConnectCallback) , socket);
			// This blocks the caller for up to connectTimeout milliseconds; on timeout the thrown
			// exception reaches CatchException, whose close ends the pending connect, and the
			// callback then returns at the handler check.
			bool success = result.AsyncWaitHandle.WaitOne(connectTimeout, true);
			if (!success)
			{
				Debuger.Log("Connect GameServer timeout");
				throw new SocketException(10060);
			}
		}
		catch(SocketException e) {
			CatchException(e);
		}
	}
	
	//连接回调方法
	private void ConnectCallback(IAsyncResult ar) {
		try {
			Socket handler = (Socket)ar.AsyncState;
			if(handler != socket) return; // closed before it connected (a timeout)
			handler.EndConnect(ar);
			
			if(handler.Connected) {
				// Only a socket that really connected is marked for Shutdown before Close.
				this.needShutdown = true;
				Debuger.Log("Connect server success");
                MessageManager.instance.ConnectedGameServer();
                ReceivePacketHead();
            }
		}
		catch(SocketException e) {
			CatchException(e);
        }        
	}
	
	//获得连接、发送、接收 状态
	public bool isConnected() {
		return socket != null && socket.Connected;
	}
	
	//捕获异常
	private void CatchException(SocketException e) {
		UnityEngine.Debug.Log("Socket.Exception: "+e.NativeErrorCode+":"+e.Message);

		// This code is only logged and leaves the connection open.
		if(e.NativeErrorCode.Equals(10035)) {
			return;
		}
		
		MessageManager.instance.connectErrorCode = e.NativeErrorCode;
		//关闭连接
		CloseConnection("exception");
	}
	
	//发送消息
	public void SendMsg(MessagePacket mp) {
		try {
			Debuger.Log("SEND: P" + mp.protocolID + " M" + mp.matchID);
			SocketAsyncEventArgs socketEventArg = new SocketAsyncEventArgs();
			socketEventArg.SetBuffer(mp.buffer, 0, mp.buffer.Length);
			// The send's completion is not awaited or checked.
			socket.SendAsync(socketEventArg);
			
			MessageManager.instance.OnSendMessageOK();
		}
		catch(SocketException e) {
			CatchException(e);
		}
	}

	public void ReceivePacketHead() {
		try {
			// Recording the packet in receiving lets each callback tell a current read from one
			// that a close has superseded.
			MessagePacket mp = receiving = new MessagePacket(17);
			socket.BeginReceive(mp.buffer, 0, mp.bufferSize, SocketFlags.None, new AsyncCallback(Callback_ReceiveHeadOK), mp);
			
		}
		catch(SocketException e) {
			Debuger.LogError("E " + e);
			CatchException(e);
		}
	}
	
	//process received message
	public void ReceivedMessage(MessagePacket mp) {
		Debuger.Log("RECV: P" + mp.protocolID + " M" + mp.matchID);
		MessageManager.instance.OnReceiveMessage(mp);
	}

	public void Callback_ReceiveHeadOK(IAsyncResult ar) {
		try {
			MessagePacket mp = (MessagePacket)ar.AsyncState;
			Socket s = socket;
			if(s == null || mp != receiving) return; // the connection was closed while this receive was pending
			int byteCount = s.EndReceive(ar);
			if(byteCount == 0) {
				CloseConnection("closed by server");
				return;
			}
			mp.bufferPoint += byteCount;
			// For example, if 10 of the 17 head bytes arrive, bufferPoint is 10 and the remaining
			// 7 are requested at offset 10.
			if(mp.bufferPoint < mp.bufferSize) {
				// only part of the head came: the rest is read into the same buffer
				socket.BeginReceive(mp.buffer, mp.bufferPoint, mp.bufferSize - mp.bufferPoint, SocketFlags.None, new AsyncCallback(Callback_ReceiveHeadOK), mp);
				return;
			}
			// After this, bufferSize and bufferPoint are taken as the body length and the offset
			// where the body starts.
			mp.PacketHeadUnpack();
				
			if(mp.bufferSize == 0) {
				//空包MATCH_null不走数据处理
				if(mp.matchID != 0) {
					ReceivedMessage(mp);
				}
				ReceivePacketHead();
			}
			else {
				socket.BeginReceive(mp.buffer, mp.bufferPoint, mp.bufferSize, SocketFlags.None, new AsyncCallback(Callback_ReceiveBodyOK), mp);
			}
		}
		catch(SocketException e) {
			Debuger.LogError("E " + e);
			CatchException(e);
		}
		catch(System.IO.InvalidDataException e) {
			Debuger.LogError("E " + e);
			// A head that fails to unpack ends the connection instead of continuing the loop.
			CloseConnection("invalid packet");
		}
		catch(ObjectDisposedException) {
		}
	}

	public void Callback_ReceiveBodyOK(IAsyncResult ar) {
		try {
			MessagePacket mp = (MessagePacket)ar.AsyncState;
			Socket s = socket;
			if(s == null || mp != receiving) return; // the connection was closed while this receive was pending
			int byteCount = s.EndReceive(ar);
			if(byteCount == 0) {
				CloseConnection("closed by server");
				return;
			}

			mp.bufferPoint += byteCount;
			// The body is complete once bufferPoint reaches bufferSize; otherwise the rest is
			// requested from the current offset.
			if(mp.bufferPoint == mp.bufferSize) {
				ReceivedMessage(mp);
				ReceivePacketHead();
			}
			else {
				socket.BeginReceive(mp.buffer, mp.bufferPoint, mp.bufferSize - mp.bufferPoint, SocketFlags.None, new AsyncCallback(Callback_ReceiveBodyOK), mp);
			}
		}
		catch(SocketException e) {
			CatchException(e);
		}
		catch(ObjectDisposedException) {
		}
	}

	public void CloseConnection(string reason) {
		try {
			receiving = null; // a receive that closing ends (0 bytes) is not a packet
			if(isConnected()) {
				Debuger.Log("Close socket");
				if(needShutdown && socket != null) {
					socket.Shutdown(SocketShutdown.Both);
					// Clearing the flag keeps a later close from shutting down the same socket
					// twice.
					needShutdown = false;
				}
				Debuger.Log("Close socket success");
			}
			if(socket != null) {
				socket.Close(); // also a socket that never connected, so a pending connect ends with it
			}
		}
		catch(Exception e) {
			UnityEngine.Debug.LogError("Close socket failed: " + e.Message);
		}
		finally {
			// This runs even if closing threw, so each call leaves socket null and reports the
			// disconnect with its reason.
			socket = null;
			MessageManager.instance.DisconnectGameServer(reason);
	    }
	}
}
