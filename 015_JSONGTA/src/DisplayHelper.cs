/*
 * Maps enum values to user-facing text from a DisplayAttribute on the enum member, falling back to
 * the member's own name when no attribute is found. The name path may go through a resource
 * lookup, while the description path reads the attribute text directly.
 */
using JSON.GTA.Utilities;
using System;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;

namespace JSON.GTA
{
    public static class DisplayHelper
    {
        private static string GetDisplayName(Type type,string memberName)
        {
            DisplayAttribute attr;
            // A resource lookup is made only when both ResourceType and Name are set; otherwise
            // DisplayAttribute.GetName supplies the text.
            return ReflectionHepler.TryGetCustomAttribute(type, memberName, out attr) ?
                (attr.ResourceType != null && !string.IsNullOrEmpty(attr.Name) ?
                        ResourceHelper.GetValue<string>(attr.ResourceType, attr.Name) : attr.GetName()) :
                        memberName;
        }

        public static string GetDisplayName(this Enum value)
        {
            Type type = value.GetType();

            string name = value.ToString();

            return GetDisplayName(type,name);
        }

        public static string GetDisplayDescription(this Enum value)
        {
            Type type = value.GetType();

            string name = value.ToString();

            DisplayAttribute attr;
            if (ReflectionHepler.TryGetCustomAttribute(type, name, out attr) 
                && !string.IsNullOrWhiteSpace(attr.Description))
                return attr.Description;
            return name;
        }
    }
}
