/*
 * Builds the submit dialog's data: the full member arrays of each option enum for selection, and
 * one GarmerexOrder per source order, kept in source order.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace JSON.GTA.Logistics.Garmerex2
{
    public partial class SubmitOrderDialog
    {
        private partial class ViewModel
        {
            public ViewModel(ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type, GarmerexLogistics client)
            {
                _souece = datas;
                _type = type;
                _client = client;
                ISPTypes = (GarmerexISPType[])Enum.GetValues(typeof(GarmerexISPType));
                nItemTypes = (GarmerexItemType[])Enum.GetValues(typeof(GarmerexItemType));
                nLanguages = (GarmerexLanguage[])Enum.GetValues(typeof(GarmerexLanguage));
                nPayWays = (GarmerexPayWay[])Enum.GetValues(typeof(GarmerexPayWay));
                // Every wrapper shares the client's Company and IsISP, so all orders in one dialog
                // get the same iSP_Type on creation and on reset.
                Orders = new ObservableCollection<GarmerexOrder>(datas.Select(d => new GarmerexOrder(d, client.Company, client.IsISP)));
            }
        }
    }
}
