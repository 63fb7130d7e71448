/*
 * A plain name/value pair of two strings with no behavior.
 */
using System.Windows.Controls.Primitives;

namespace JSON.GTA.Logistics.SFTHui
{
    public class MyTypes
    {
        public string Name { get; set; }

        public string Value { get; set; }

    }
}
