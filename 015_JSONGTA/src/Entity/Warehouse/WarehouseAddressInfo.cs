/*
 * Groups the pickup, sender and refund address arrays with an error message.
 */
namespace JSON.GTA.Entity.Warehouse
{
    public class WarehouseAddressInfo
    {
        public Address[] PickUpAddress { get; set; }
        public Address[] SenderAddreaa { get; set; }
        public Address[] RefundAddress { get; set; }

        public string Error { get; set; }
    }
}
