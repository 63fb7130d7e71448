/*
 * Holds two arrays of Addresser entries, one for senders and one for pick-up points.
 */
using JSON.GTA.Entity;

namespace JSON.GTA.Logistics.SoldaLio
{
	class GtaAddress
	{
		public Addresser[] Sender { get; set; }
		public Addresser[] PickUp { get; set; }
	}
}
