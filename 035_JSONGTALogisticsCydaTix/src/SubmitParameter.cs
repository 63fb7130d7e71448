/*
 * Holds three integer settings, ItemType, NLanguage and NpayWay, set together by the constructor
 * and changeable afterwards.
 */
namespace JSON.GTA.Logistics.CydaTix
{
    public class SubmitParameter
    {
        public SubmitParameter(int itemType, int nLanguage, int npayWay)
        {
            ItemType = itemType;
            NLanguage = nLanguage;
            NpayWay = npayWay;
        }

        public int ItemType { get; set; }

        public int NLanguage { get; set; }

        public int NpayWay { get; set; }
    }
}
