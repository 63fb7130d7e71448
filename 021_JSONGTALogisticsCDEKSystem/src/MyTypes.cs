/*
 * Immutable pairing of a code Id, such as a tariff code, with its display Name, both fixed by the
 * constructor.
 */
namespace JSON.GTA.Logistics.CDEKSystem
{
    /// <summary>
    /// 代码和名称（CDEK的运费类型等）
    /// </summary>
    public class MyTypes
    {
        public MyTypes(string id, string name)
        {
            this.Id = id;
            this.Name = name;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }
    }
}
