/*
 * Describes one exported spreadsheet column: its type, title, size, format, alignment and
 * per-platform flags. CreateItems looks up an ExportColumn for each enum member by name through
 * ReflectionHepler and copies it into a new column whose Id is that member's integer value. The
 * public constructor sets type-specific width, alignment and format defaults, which named
 * attribute arguments can then override. IsShow, IsEnable and IsSelected raise PropertyChanged
 * only when their value actually changes, so a bound view can follow the selection; the other
 * properties raise nothing.
 */
using JSON.GTA.Utilities;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Excel
{
    /// <summary>
    /// 导出字段特性
    /// </summary>
    public class ExportColumn : Attribute, INotifyPropertyChanged
    {
        /// <summary>
        /// The handler list is excluded from serialization, so a serialized column does not carry
        /// its subscribers with it.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;


        private string _isShow;
        private bool _isSelected;

        private bool _isEnable = true;

        /// <summary>
        /// The accessors store handlers in the explicit field above, which is what lets the
        /// NonSerialized marker apply to them.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }

        /// <summary>
        /// Does nothing when there are no subscribers; otherwise it notifies them with this column
        /// as the sender.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region 属性

        /// <summary>
        /// Id,导出时过滤掉不在Id列表中的列，但是不修改列序
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// 列类型
        /// </summary>
        public ExcelColumnType Type { get; private set; }

        /// <summary>
        /// 列标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 提示文本
        /// </summary>
        public string Tooltip { get; set; }

        /// <summary>
        /// 列宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 列高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 数据格式
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// 列对齐方式
        /// </summary>
        public HorizontalAlignment Alignment { get; set; }

        /// <summary>
        /// 列垂直对齐方式
        /// </summary>
        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// 自动换行
        /// </summary>
        public bool WrapText { get; set; }

        /// <summary>
        /// Excel子对象类型(eBay,速卖通，敦煌网，wish)
        /// </summary>
        public ChildType ChildObj { get; set; }

        /// <summary>
        /// These platform flags are only copied between instances here; nothing in this class reads
        /// them.
        /// </summary>
        public bool IsAli { get; set; }
        public bool IsDH { get; set; }
        public bool IsWish { get; set; }
        public bool IsEbay { get; set; }

        /// <summary>
        /// Excel页面，需要显示的列（全部：ALL，速卖通：Ali，敦煌：DHgate，wish：Wish）
        /// </summary>
        public string IsShow
        {
            get
            {
                return _isShow;
            }
            set
            {
                // Raises the event only on a real change, so assigning the same string again,
                // including null to null, stays silent.
                if (_isShow != value)
                {
                    _isShow = value;
                    OnPropertyChanged("IsShow");
                }
            }
        }

        public bool IsEnable
        {
            get
            {
                return _isEnable;
            }
            set
            {
                if (_isEnable != value)
                {
                    _isEnable = value;
                    OnPropertyChanged("IsEnable");
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }


        #endregion

        /// <summary>
        /// Defaults by type: String is 200 wide and left-aligned, Numeric is 120 wide and
        /// right-aligned, Int is the same with a digit-only format, DataTime is 160 wide and
        /// centered with a date-time format, and Image is centered with its width left at 0. Every
        /// type gets vertical centering, and any other type gets nothing else.
        /// </summary>
        public ExportColumn(ExcelColumnType type)
        {
            switch (type)
            {
                case ExcelColumnType.String:
                    this.Width = 200;
                    this.Alignment = HorizontalAlignment.Left;
                    break;
                case ExcelColumnType.Numeric:
                    this.Width = 120;
                    this.Alignment = HorizontalAlignment.Right;
                    break;
                case ExcelColumnType.Int:
                    this.Format = "########################";
                    this.Width = 120;
                    this.Alignment = HorizontalAlignment.Right;
                    break;
                case ExcelColumnType.DataTime:
                    this.Format = "yyyy-MM-dd HH:mm:ss";
                    this.Width = 160;
                    this.Alignment = HorizontalAlignment.Center;
                    break;
                case ExcelColumnType.Image:
                    this.Alignment = HorizontalAlignment.Center;
                    break;
            }
            this.VerticalAlignment = VerticalAlignment.Center;
            this.Type = type;
        }
        /// <summary>
        /// Builds columns in argument order, skipping any value for which no ExportColumn is found,
        /// so the result can be shorter than the input and is empty when no values are passed. For
        /// example, a member with value 3 that carries an ExportColumn yields a copy with Id 3. A
        /// TEnum that is a struct but not an enum throws ArgumentOutOfRangeException naming the
        /// type.
        /// </summary>
        public static ExportColumn[] CreateItems<TEnum>(params TEnum[] items)
            where TEnum : struct
        {
            var enumType = typeof(TEnum);
            if (enumType.IsEnum)
            {
                var cols = new List<ExportColumn>();
                ExportColumn att;
                foreach (var item in items)
                {
                    if (ReflectionHepler.TryGetCustomAttribute(enumType, item.ToString(), out att))
                        cols.Add(new ExportColumn(Convert.ToInt32(item), att));
                }
                return cols.ToArray();
            }
            else
            {
                throw new ArgumentOutOfRangeException(enumType.FullName);
            }
        }

        /// <summary>
        /// Copies every setting from the looked-up instance except IsEnable, which therefore starts
        /// as true. Setting IsShow and IsSelected here raises nothing, because the new object has
        /// no subscribers yet.
        /// </summary>
        private ExportColumn(int id, ExportColumn data)
        {
            this.Id = id;

            this.Type = data.Type;

            this.Title = data.Title;
            this.Tooltip = data.Tooltip;

            this.Width = data.Width;
            this.Height = data.Height;

            this.Format = data.Format;

            this.Alignment = data.Alignment;
            this.VerticalAlignment = data.VerticalAlignment;
            this.WrapText = data.WrapText;
            this.ChildObj = data.ChildObj;
            this.IsAli = data.IsAli;
            this.IsDH = data.IsDH;
            this.IsWish = data.IsWish;
            this.IsEbay = data.IsEbay;
            this.IsShow = data.IsShow;
            this.IsSelected = data.IsSelected;
        }
    }
}
