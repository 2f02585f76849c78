/*
 * Defines the protobuf-net account messages that map to the account protocol. AccountInfo and
 * LoginResquest carry user credentials, AccountResponse returns the result, and AccountKey is the
 * nested key message that all three use. The ProtoMember numbers are the wire tags, so they must
 * match the peer's schema.
 */
using ProtoBuf;
using System;

namespace proto_file.account {
	/// <summary>
	/// The Name given here is the message name on the wire, which is independent of the C# class
	/// name.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"AccountInfo")]
	[System.Serializable]
	public class AccountInfo : global::ProtoBuf.IExtensible
	{
		private int _type;
		/// <summary>
		/// Required field with tag 1. TwosComplement encodes it as a plain varint without zigzag,
		/// so negative values take ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Optional strings start as the empty string. protobuf-net leaves out a field whose value
		/// equals its DefaultValue when serializing.
		/// </summary>
		private string _user_name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string user_name
		{
			get { return _user_name; }
			set { _user_name = value; }
		}
		private string _password = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		/// <summary>
		/// Optional nested message with tag 4 that stays null until set. LoginResquest uses tag 1
		/// for the same field.
		/// </summary>
		private AccountKey _key = default(AccountKey);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public AccountKey key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// Holds fields that this contract does not know about, so they survive a round trip. The
		/// extension object is created on demand only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Single-field wrapper that the other account messages embed.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"AccountKey")]
	[System.Serializable]
	public class AccountKey : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Required field that starts out null because it has no initializer, so callers set it
		/// before serializing.
		/// </summary>
		private string _key;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Server reply: result is mandatory, and message and key are filled only when sent.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"AccountResponse")]
	[System.Serializable]
	public class AccountResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Required boolean with tag 1, encoded as a varint 0 or 1.
		/// </summary>
		private bool _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool result
		{
			get { return _result; }
			set { _result = value; }
		}
		
		private string _message = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string message
		{
			get { return _message; }
			set { _message = value; }
		}
		/// <summary>
		/// Tag 3 here, unlike tag 4 in AccountInfo, so the tags are not shared between the
		/// messages.
		/// </summary>
		private AccountKey _key = default(AccountKey);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public AccountKey key
		{
			get { return _key; }
			set { _key = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The message is named LoginResquest on the wire, so renaming it would break matching with the
	/// peer.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"LoginResquest")]
	[System.Serializable]
	public class LoginResquest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Required nested key with tag 1, placed ahead of the optional credentials.
		/// </summary>
		private AccountKey _key;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AccountKey key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// Tags 2 and 3 repeat AccountInfo's numbering for user_name and password.
		/// </summary>
		private string _user_name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string user_name
		{
			get { return _user_name; }
			set { _user_name = value; }
		}
		private string _password = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		/// <summary>
		/// Holds unknown fields just as the other messages here do.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
