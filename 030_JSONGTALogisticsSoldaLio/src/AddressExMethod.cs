/*
 * Copies an Addresser's contact and location fields into a new LogisticsAddress that is always
 * typed as a sender.
 */
using System;
using System.Linq;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.SoldaLio
{
	public static class AddressExMethod
	{
		public static LogisticsAddress ConverterToLogisticsAddress(this JSON.GTA.Entity.Addresser sender)
		{
			// Postcode takes the Zip value; fields with no Addresser counterpart get empty strings
			// or zero, and both timestamps read the local clock separately.
			LogisticsAddress address = new LogisticsAddress
			{
				AliIM = string.Empty,
				City = sender.City,
				Country = sender.Country,
				County = string.Empty,
				CreateTime = DateTime.Now,
				Email = sender.Email,
				Mobile = sender.Mobile,
				Name = sender.Name,
				Postcode = sender.Zip,
				Province = sender.Province,
				SeqId = 0,
				Street = sender.Street,
				Tel = sender.Tel,
				Type = LogisticsAddressType.Sender,
				UpdateTime = DateTime.Now
			};
			return address;
		}
	}
}
