/*
 * An attribute with no properties or logic, so it only marks a member.
 */
using System;

namespace JSON.GTA.Excel
{
    public class ExcelColumnAttribute : Attribute
    {
        public ExcelColumnAttribute()
        {
           
        }
    }
}
