/*
 * Describes category attributes and their possible values. AliProductAttribute2 holds what every
 * attribute shares, and each subclass adds what a display style needs. The ListBox class carries a
 * list of AliProductAttributeValue2 choices, which the CheckBox, GroupTable, GroupItem and Sku
 * classes inherit; the Sku class adds SKU settings. The Input class carries
 * AliProductAttributeUnit2 units, which Interval inherits. Names of attributes and values are
 * AliNames2 dictionaries, and every member is set once through a constructor.
 */
using System.Collections.Generic;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 类目属性的展示方式（平台的名称）
    /// </summary>
    public enum AliProductAttributeShowTypes
    {
        /// <summary>
        /// Members take implicit values 0 to 11 in declaration order, so inserting or reordering
        /// one shifts the numbers of all members after it.
        /// </summary>
        ListBox,
        Input,
        InputDouble,
        InputInt,
        CheckBox,
        RangeInput,
        GroupTable,
        GroupItem,
        Interval,
        TextFile,
        NumberFile,
        MultiselectFile
    }

    /// <summary>
    /// 多语言名称，键为语言代码（见 CodeEnum.Code）
    /// </summary>
    public class AliNames2
    {
        /// <summary>
        /// Keeps the caller's dictionary itself, not a copy, so later changes to it show through
        /// Names. Reading an absent key with the indexer throws, so TryGetValue suits languages
        /// that may be missing.
        /// </summary>
        public AliNames2(Dictionary<string, string> names)
        {
            this.Names = names;
        }

        public Dictionary<string, string> Names { get; private set; }
    }

    /// <summary>
    /// 名称的语言代码
    /// </summary>
    public class CodeEnum
    {
        /// <summary>
        /// zh has the implicit value 0 and en the value 1.
        /// </summary>
        public enum Code
        {
            zh,
            en
        }
    }

    /// <summary>
    /// 属性可选的单位
    /// </summary>
    public class AliProductAttributeUnit2
    {
        /// <summary>
        /// Rate is kept as text exactly as given, so any numeric use has to parse it.
        /// </summary>
        public AliProductAttributeUnit2(string rate, string name)
        {
            this.Rate = rate;
            this.Name = name;
        }

        public string Rate { get; private set; }

        public string Name { get; private set; }
    }

    /// <summary>
    /// 属性的一个可选值
    /// </summary>
    public class AliProductAttributeValue2
    {
        /// <summary>
        /// A choice identified by a numeric Id, with its names in several languages.
        /// </summary>
        public AliProductAttributeValue2(long id, AliNames2 names)
        {
            this.Id = id;
            this.Names = names;
        }

        public long Id { get; private set; }

        public AliNames2 Names { get; private set; }
    }

    /// <summary>
    /// 类目属性，按展示方式分为下列子类
    /// </summary>
    public abstract class AliProductAttribute2
    {
        /// <summary>
        /// Protected, so only subclasses create attributes. showType is stored as passed and is not
        /// derived from the subclass, so the caller sets the subclass and ShowType independently.
        /// </summary>
        protected AliProductAttribute2(long id, AliNames2 names, AliProductAttributeShowTypes showType, string inputType, bool isKeyAttribute, bool isRequired, bool isVisible)
        {
            this.Id = id;
            this.Names = names;
            this.ShowType = showType;
            this.InputType = inputType;
            this.IsKeyAttribute = isKeyAttribute;
            this.IsRequired = isRequired;
            this.IsVisible = isVisible;
        }

        public long Id { get; private set; }

        public AliNames2 Names { get; private set; }

        public AliProductAttributeShowTypes ShowType { get; private set; }

        public string InputType { get; private set; }

        public bool IsKeyAttribute { get; private set; }

        public bool IsRequired { get; private set; }

        public bool IsVisible { get; private set; }
    }

    /// <summary>
    /// 从可选值中单选的属性
    /// </summary>
    public class AliProductAttribute2ForListBox : AliProductAttribute2
    {
        /// <summary>
        /// Stores the given list itself, so although the property cannot be reassigned from
        /// outside, a mutable list passed in can still change through the caller's reference.
        /// </summary>
        public AliProductAttribute2ForListBox(long id, AliNames2 names, AliProductAttributeShowTypes showType, string inputType, bool isKeyAttribute, bool isRequired, bool isVisible, IList<AliProductAttributeValue2> values)
            : base(id, names, showType, inputType, isKeyAttribute, isRequired, isVisible)
        {
            this.Values = values;
        }

        public IList<AliProductAttributeValue2> Values { get; private set; }
    }

    /// <summary>
    /// 从可选值中多选的属性
    /// </summary>
    public class AliProductAttribute2ForCheckBox : AliProductAttribute2ForListBox
    {
        /// <summary>
        /// Adds no members; apart from its type and the ShowType passed in, it is the same as the
        /// ListBox class.
        /// </summary>
        public AliProductAttribute2ForCheckBox(long id, AliNames2 names, AliProductAttributeShowTypes showType, string inputType, bool isKeyAttribute, bool isRequired, bool isVisible, IList<AliProductAttributeValue2> values)
            : base(id, names, showType, inputType, isKeyAttribute, isRequired, isVisible, values)
        {
        }
    }

    /// <summary>
    /// Like the CheckBox class, adds nothing beyond the inherited choice list; only the type
    /// differs.
    /// </summary>
    public class AliProductAttribute2ForGroupTable : AliProductAttribute2ForListBox
    {
        public AliProductAttribute2ForGroupTable(long id, AliNames2 names, AliProductAttributeShowTypes showType, string inputType, bool isKeyAttribute, bool isRequired, bool isVisible, IList<AliProductAttributeValue2> values)
            : base(id, names, showType, inputType, isKeyAttribute, isRequired, isVisible, values)
        {
        }
    }

    /// <summary>
    /// Also adds nothing to the inherited choice list; only the type differs.
    /// </summary>
    public class AliProductAttribute2ForGroupItem : AliProductAttribute2ForListBox
    {
        public AliProductAttribute2ForGroupItem(long id, AliNames2 names, AliProductAttributeShowTypes showType, string inputType, bool isKeyAttribute, bool isRequired, bool isVisible, IList<AliProductAttributeValue2> values)
            : base(id, names, showType, inputType, isKeyAttribute, isRequired, isVisible, values)
        {
        }
    }

    /// <summary>
    /// SKU属性（颜色、尺码等），可自定义名称和图片
    /// </summary>
    public class AliProductAttribute2ForSku : AliProductAttribute2ForListBox
    {
        /// <summary>
        /// Passes the choices up the ListBox chain and adds SKU settings: a dimension number, flags
        /// for custom names and custom images, and a style string.
        /// </summary>
        public AliProductAttribute2ForSku(long id, AliNames2 names, AliProductAttributeShowTypes showType, string inputType, bool isKeyAttribute, bool isRequired, bool isVisible, IList<AliProductAttributeValue2> values, int skuDimension, bool isCustomName, bool isCustomImage, string skuStyle)
            : base(id, names, showType, inputType, isKeyAttribute, isRequired, isVisible, values)
        {
            this.SkuDimension = skuDimension;
            this.IsCustomName = isCustomName;
            this.IsCustomImage = isCustomImage;
            this.SkuStyle = skuStyle;
        }

        public int SkuDimension { get; private set; }

        public bool IsCustomName { get; private set; }

        public bool IsCustomImage { get; private set; }

        public string SkuStyle { get; private set; }
    }

    /// <summary>
    /// 输入值的属性，可带单位
    /// </summary>
    public class AliProductAttribute2ForInput : AliProductAttribute2
    {
        /// <summary>
        /// Stores the units list as passed, without checking it for null or emptiness.
        /// </summary>
        public AliProductAttribute2ForInput(long id, AliNames2 names, AliProductAttributeShowTypes showType, string inputType, bool isKeyAttribute, bool isRequired, bool isVisible, IList<AliProductAttributeUnit2> units)
            : base(id, names, showType, inputType, isKeyAttribute, isRequired, isVisible)
        {
            this.Units = units;
        }

        public IList<AliProductAttributeUnit2> Units { get; private set; }
    }

    /// <summary>
    /// 输入区间的属性
    /// </summary>
    public class AliProductAttribute2ForInterval : AliProductAttribute2ForInput
    {
        /// <summary>
        /// Inherits Units from the Input class and adds nothing; only its type marks the value as a
        /// range.
        /// </summary>
        public AliProductAttribute2ForInterval(long id, AliNames2 names, AliProductAttributeShowTypes showType, string inputType, bool isKeyAttribute, bool isRequired, bool isVisible, IList<AliProductAttributeUnit2> units)
            : base(id, names, showType, inputType, isKeyAttribute, isRequired, isVisible, units)
        {
        }
    }

    /// <summary>
    /// 展示方式未知的属性
    /// </summary>
    public class AliProductAttribute2ForUnknown : AliProductAttribute2
    {
        /// <summary>
        /// Carries only the shared members, with no choices or units, and keeps whatever ShowType
        /// is passed in.
        /// </summary>
        public AliProductAttribute2ForUnknown(long id, AliNames2 names, AliProductAttributeShowTypes showType, string inputType, bool isKeyAttribute, bool isRequired, bool isVisible)
            : base(id, names, showType, inputType, isKeyAttribute, isRequired, isVisible)
        {
        }
    }
}
