/*
 * Holds one purchase order: order id, price, user id, server id, product code, count and product
 * name. All values are set once by the constructor and exposed through read-only properties, so an
 * order cannot change after it is created.
 */
using System;
using System.Security.Cryptography;

/// <summary>
/// 订单类
/// 生成一个订单
/// </summary>
public class Order
{
    private String _orderId;
    private String _name;
    private String _productcode;
    private int _productcount;
    private double _price;
    private String _uid;
    private int _serverid;

    /// <summary>
    /// The parameter order differs from the field order: productName comes last and is stored in
    /// _name, which the Name property returns.
    /// </summary>
    public Order(String orderId, double price, String uid, int serverid, String productcode, int productcount, String productName)
    {
        _orderId = orderId;
        _price = price;
        _uid = uid;
        _name = productName;
        _serverid = serverid;
        _productcode = productcode;
        _productcount = productcount;
    }

    public String OrderId
    {
        get
        {
            return this._orderId;
        }
    }

    public String Name
    {
        get
        {
            return this._name;
        }
    }

    public String Productcode
    {
        get
        {
            return this._productcode;
        }
    }

    public int Productcount
    {
        get
        {
            return this._productcount;
        }
    }

    public double Price
    {
        get
        {
            return this._price;
        }
    }

    public String Uid
    {
        get
        {
            return this._uid;
        }
    }

    public int Serverid
    {
        get
        {
            return this._serverid;
        }
    }

}
