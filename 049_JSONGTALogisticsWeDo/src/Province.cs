/*
 * An immutable province record holding a name and a read-only list of the cities passed to its
 * constructor.
 */
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.WeDo
{
    /// <summary>
    /// 省（市）
    /// </summary>
    public class Province
    {

        public string Name { get; private set; }

        public ReadOnlyCollection<string> ContainCities { get; private set; }


        public Province(string name, params string[] containCities)
        { 
            this.Name= name;
            this.ContainCities = new ReadOnlyCollection<string>(containCities);
        }
    }
}
