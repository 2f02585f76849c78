/*
 * Holds one mail's data. Id, title, summary and icon are set by the constructor. Type, sender,
 * body lines, summary and read flag can be changed later through properties, while id, title and
 * icon cannot.
 */
using UnityEngine;
using System.Collections.Generic;

public class EmailClass
{
	/// <summary>
	/// NoEmail and HaveEmail are plain 0/1 flags and are not tied to EmailType.
	/// </summary>
	public const int NoEmail = 0;
	public const int HaveEmail = 1;
	/// <summary>
	/// MailOwner and IEntity take the integer values of the Announcement and Gift mail types, so
	/// they compare directly with the EmailType property.
	/// </summary>
	public const int MailOwner = (int)global::EmailType.Announcement;
	public const int IEntity = (int)global::EmailType.Gift;
	private int _id;
	private int _emailType;
	private string _title;
	private string _emailFrom;
	private string[] _info;
	private string _summary;
	private List<BagItemBase> _goods;
    private string _icon;
    private bool _beRead;

    public EmailClass(int eid, string title, string summary, string icon)
    {
        _id = eid;
        _title = title;
        _icon = icon;
        _summary = summary;
    }

    public int Id
    {
        get { return _id; }
    }
    public int EmailType
    {
        get { return _emailType; }
        set { _emailType = value; }
    }
    public string Title
    {
        get { return _title; }
    }
    public string EmailFrom
    {
        get { return _emailFrom; }
        set { _emailFrom = value; }
    }
    public string[] Info
    {
        get { return _info; }
        set { _info = value; }
    }
    public string Summary
    {
        get { return _summary; }
        set { _summary = value; }
    }
    public List<BagItemBase> Goods
    {
        get { return _goods; }
    }
    public string Icon
    {
        get { return _icon; }
    }
    public bool BeRead
    {
        get { return _beRead; }
        set { _beRead = value; }
    }
}
