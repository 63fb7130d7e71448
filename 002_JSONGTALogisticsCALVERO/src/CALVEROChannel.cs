namespace JSON.GTA.Logistics.CALVERO
{
    /// <summary>
    /// One delivery channel a shipment can be sent through; CALVEROOrder.Channel stays null until
    /// one is picked, and that null is what the validation indexer reports.
    /// </summary>
    public class CALVEROChannel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string PostAccountId { get; set; }

        public string PostAccountName { get; set; }

        public string PostAccountAddress { get; set; }

        public string ReturnPostOffice { get; set; }
    }
}
