/*
 * Maps one editable product field's local database column name to its platform field name.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品的一个可编辑字段：本地数据库列名与平台字段名
    /// </summary>
    public class Field
    {
        public string DBName { get; set; }

        public string SmtName { get; set; }
    }
}
