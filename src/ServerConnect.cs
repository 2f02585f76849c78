/*
 * Holds one connection component in the static gameServer field and opens the socket on a
 * background thread, so the caller does not wait. When a packet has a callback, Send first checks
 * whether the link is alive and reconnects if needed. It also retries connecting if sending
 * throws.
 */
using UnityEngine;
using System;
using System.Threading;

public class ServerConnect : MonoBehaviour {

	public static ServerConnect gameServer;

	SocketConnect connection;
	Thread connectThread;

	public bool isConnecting = false;
	public bool hasConnected = false;

	public bool isSending = false;

	void Awake() {
		gameServer = this;
	}
	
	void OnDestroy() {
		// The check uses Unity's destroyed-object test, and the static field is cleared even if it
		// refers to another instance.
		if(gameServer) {
			gameServer = null;
		}
	}

	public static void Reset() {
		// Needs Awake to have run; if gameServer is null, this throws.
		gameServer.Disconnect("Reset");
	}
	
	void ConnectSocket() {
		try {
			// Runs on connectThread and closes any previous connection first.
			Disconnect("new connect");

			connection = new SocketConnect(GameData.SocketAddress, GameData.SocketPort);
			connection.StartConnect();
		}
		catch(Exception e) {
			isConnecting = false;
			hasConnected = false;
			Debuger.LogError("Connect server failed: " + e);
		}
	}

	public void Connect() {		
		// Stops a second connect thread from starting while one is still running.
		if(isConnecting) {
			return;
		}
		isConnecting = true;
		connectThread = new Thread(new ThreadStart(ConnectSocket));
		connectThread.Start();
	}	

	public void CheckConnect() {
		UpdateStatus();
		if(!hasConnected) {
			Connect();
		}
	}
	
	public void Disconnect(string reason) {
		Debuger.Log("Disconnect reason: " + reason);
		if(connection != null) {
			connection.CloseConnection(reason);
		}
		hasConnected = false;
	}

	//judge whether connection is still alive
	public void UpdateStatus() {
		if(hasConnected && (connection == null || !connection.isConnected())) {
			hasConnected = false;
			Disconnect("update status");
		}
	}

	public void Send(MessagePacket mp) {

		if(mp.callBack != null) {
			CheckConnect();
		}

		try {
			// A null connection throws here; the exception is caught and is not passed on to the
			// caller.
			connection.SendMsg(mp);
		}
		catch(Exception) {
			if(mp.callBack != null) {
				CheckConnect();
			}
		}
	}

}
