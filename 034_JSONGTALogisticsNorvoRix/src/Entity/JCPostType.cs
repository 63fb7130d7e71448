/*
 * Represents a postal type as an immutable name and value with an optional Id, ordered by its
 * Value string so lists of types can be sorted.
 */
using System;

namespace JSON.GTA.Logistics.NorvoRix.Entity
{
  //<p lang="zh-CN">邮寄类型</p>
  public class JCPostType : IComparable, IComparable<JCPostType>
  {
    //<p lang="zh-CN">构造</p>
    public JCPostType(string name, string value)
    {
      Name = name;
      Value = value;
    }

    //<p lang="zh-CN">构造</p>
    public JCPostType(string name, string value,string id)
    {
      Name = name;
      Value = value;
      Id = id;
    }
    //<p lang="zh-CN">跟踪码Id</p>
    public string Id { get; private set; }

    //<p lang="zh-CN">名称</p>
    public string Name { get; private set; }

    //<p lang="zh-CN">值</p>
    public string Value { get; private set; }

    //<p lang="zh-CN">CompareTo</p>
    public int CompareTo(object obj)
    {
      // An argument that is not a JCPostType becomes null and so also yields -1.
      return CompareTo(obj as JCPostType);
    }

    //<summary>
    // CompareTo
    //</summary>
    public int CompareTo(JCPostType other)
    {
      // A null other sorts after this instance; Value must be non-null, since CompareTo is called
      // on it.
      if (other == null)
      {
        return -1;
      }
      return Value.CompareTo(other.Value);
    }
  }
}
