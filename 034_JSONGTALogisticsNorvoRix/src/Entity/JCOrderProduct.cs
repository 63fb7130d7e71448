/*
 * Holds one product line of a logistics order as a bindable entity. The constructor copies a
 * LogisticsProduct2 into the properties. Every setter raises PropertyChanged only when the value
 * really changes. IDataErrorInfo reports checks on the English name, quantity and unit price, and
 * Error combines the indexer's per-column messages so a view can show both field errors and a
 * summary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using System.Data;

namespace JSON.GTA.Logistics.NorvoRix.Entity
{
  //<summary>
  //产品
  //</summary>
  public class JCOrderProduct : INotifyPropertyChanged, IDataErrorInfo
  {
    private JCPostType _uint;
    private string _distribution = null;
    /// <summary>
    /// Nullable, so an unset weight can be told apart from zero, though the constructor always
    /// stores a number.
    /// </summary>
    private double? _weight;
    private string _productID = null;
    private string _productName = null;
    private string _productUrl = null;
    private string _itemCode = null;
    /// <summary>
    /// Keeps the subscriber list out of serialization, so binding handlers are not carried along
    /// with a serialized product.
    /// </summary>
    [field: NonSerialized]
    private PropertyChangedEventHandler _propertyChanged;
    private string _pkgEnName;
    private string _pkgCnName;
    private int _num;
    private double unitPrice;
    private string _haikwanCode;

    //<summary>
    // 构造
    //</summary>
    public JCOrderProduct( LogisticsProduct2 logisticsProduct )
    {
      ProductID = logisticsProduct.ProductId;
      // Title, TradeNameCn, TradeNameEn, SkuCode and SkuProperties must be non-null here, since
      // Replace is called on each; every "&" becomes a space.
      ProductName = logisticsProduct.Title.Replace( "&", " " );
      PkgCnName = logisticsProduct.TradeNameCn.Replace( "&", " " );
      PkgEnName = logisticsProduct.TradeNameEn.Replace( "&", " " );
      Num = logisticsProduct.Quantity;
      ItemCode = logisticsProduct.SkuCode.Replace( "&", " " );
      Distribution = logisticsProduct.SkuProperties.Replace( "&", " " );
      // A missing declared weight becomes 0 rather than null, so Weight is never null right after
      // construction.
      Weight = logisticsProduct.DeclareWeight.HasValue ? logisticsProduct.DeclareWeight : 0;
      ProductUrl = logisticsProduct.ImageUri;
      if ( logisticsProduct.DeclareValue.HasValue )
      {
        // Formatting with "#.00" and parsing back rounds to two decimals, e.g. 3.456 gives "3.46"
        // and so 3.46.
        UnitPrice = double.Parse( logisticsProduct.DeclareValue.Value.ToString( "#.00" ) );
      }
      else
      {
        // A missing declared value leaves UnitPrice at 0, which the UnitPrice check below reports
        // as an error.
        UnitPrice = 0;
      }
    }
    //<summary>
    // 单位
    //</summary>
    public List<JCPostType> Uints { get; set; }
    //<summary>
    // 单位
    //</summary>
    public JCPostType Unit
    {
      get { return _uint; }
      set
      {
        // Compares by reference, so assigning a different JCPostType instance with the same Name
        // and Value still raises a change.
        if ( !ReferenceEquals( _uint, value ) )
        {
          _uint = value;
          OnPropertyChanged( "Unit" );
        }
      }
    }
    //<summary>
    // 分布
    //</summary>
    public string Distribution
    {
      get { return _distribution; }
      set
      {
        if ( _distribution != value )
        {
          _distribution = value;
          OnPropertyChanged( "Distribution" );
        }
      }
    }
    //<p lang="zh-CN">重量</p>
    //<p lang="en"> Weight</p>
    public double? Weight
    {
      get { return _weight; }
      set
      {
        if ( _weight != value )
        {
          _weight = value;
          OnPropertyChanged( "Weight" );
        }
      }
    }
    //<p lang="zh-CN">产品ID</p>
    //<p lang="en">Product ID</p>
    public string ProductID
    {
      get { return _productID; }
      set
      {
        if ( _productID != value )
        {
          _productID = value;
          OnPropertyChanged( "ProductID" );
        }
      }
    }
    //<p lang="zh-CN">产品名称</p>
    //<p lang="en">Product Name</p>
    public string ProductName
    {
      get { return _productName; }
      set
      {
        if ( _productName != value )
        {
          _productName = value;
          OnPropertyChanged( "ProductName" );
        }
      }
    }
    //<p lang="zh-CN">产品URL</p>
    //<p lang="en">Product URL</p>
    public string ProductUrl
    {
      get { return _productUrl; }
      set
      {
        if ( _productUrl != value )
        {
          _productUrl = value;
          OnPropertyChanged( "ProductUrl" );
        }
      }
    }
    //<p lang="zh-CN">物品Code</p>
    //<p lang="en">Item code</p>
    public string ItemCode
    {
      get { return _itemCode; }
      set
      {
        if ( _itemCode != value )
        {
          _itemCode = value;
          OnPropertyChanged( "ItemCode" );
        }
      }
    }
    //<summary>
    // Implements INotifyPropertyChanged
    //</summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      add { _propertyChanged += value; }
      remove { _propertyChanged -= value; }
    }
    //<summary>
    // INotifyPropertyChanged
    //</summary>
    protected virtual void OnPropertyChanged( string propertyName )
    {
      // With no subscriber the notification is skipped.
      if ( _propertyChanged != null )
      {
        _propertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
      }
    }
    //<p lang="zh-CN">英文名称</p>
    public string PkgEnName
    {
      get
      {
        return _pkgEnName;
      }
      set
      {
        if ( _pkgEnName != value )
        {
          _pkgEnName = value;
          OnPropertyChanged( "PkgEnName" );
        }
      }
    }
    //<p lang="zh-CN">中文名称</p>
    public string PkgCnName
    {
      get
      {
        return _pkgCnName;
      }
      set
      {
        if ( _pkgCnName != value )
        {
          _pkgCnName = value;
          OnPropertyChanged( "PkgCnName" );
        }
      }
    }

    //<p lang="zh-CN">数量</p>
    public int Num
    {
      get
      {
        return _num;
      }
      set
      {
        if ( _num != value )
        {
          _num = value;
          OnPropertyChanged( "Num" );
        }
      }
    }

    //<p lang="zh-CN">单价</p>
    public double UnitPrice
    {
      get
      {
        return unitPrice;
      }
      set
      {
        if ( unitPrice != value )
        {
          unitPrice = value;
          OnPropertyChanged( "UnitPrice" );
        }
      }
    }

    public string HaikwanCode
    {
      get
      {
        return _haikwanCode;
      }
      set
      {
        if ( _haikwanCode != value )
        {
          _haikwanCode = value;
          OnPropertyChanged( "HaikwanCode" );
        }
      }
    }
    #region IDateErroInfo

    public string Error
    {
      get
      {
        // Joins the non-blank messages of the three checked columns with line breaks; e.g. Num 0
        // and UnitPrice 0 with a filled English name give two lines, and a fully valid product
        // gives an empty string.
        return string.Join( Environment.NewLine, new[]{
         this["PkgEnName"],
         this["Num"],
         this["UnitPrice"]
                  }.Where( e => !string.IsNullOrWhiteSpace( e ) ) );
      }
    }

    public string this[string columnName]
    {
      get
      {
        // Any column name other than the three listed falls through to an empty string, meaning no
        // error.
        switch ( columnName )
        {
          case "PkgEnName":

            if ( string.IsNullOrWhiteSpace( PkgEnName ) )
            {
              return "英文品名不能为空";
            }
            break;

          case "Num":
            // Accepted quantities are 1 to 999999 inclusive.
            if ( Num <= 0 || Num >= 1000000 )
            {
              return "数量必须大于0并且小于1000000";
            }
            break;
          case "UnitPrice":
            // Zero and negative prices are rejected.
            if ( UnitPrice <= 0 )
            {
              return "单价必须大于零";
            }
            break;
        }
        return string.Empty;
      }
    }


    #endregion
  }
}
