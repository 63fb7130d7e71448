/*
 * Abstract base for carrier integrations: a static factory picks the subclass for a
 * LogisticsCompanyLDO value, and each public method stores the caller's account in the shared
 * Account property, runs the subclass validation hooks, and then delegates to a protected abstract
 * step. Submitting an order adds two steps: CreateSubmitData builds a payload string, and Submit
 * sends it. The ValidateProperty helpers let subclasses reject a field by throwing an Exception
 * with a readable message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace JSON.LogisticsDock
{
    public abstract class LogisticsApi
    {
        /// <summary>
        /// Maps the company value to its carrier class and passes isEUB to most of them. Nysagawa
        /// and NysagawaEUB reach the same class, so only the caller's isEUB flag tells them apart.
        /// The Btd, SmtOnlineDelivery and WeDo classes are built without the flag, so isEUB has no
        /// effect for them. Any value without a case falls to the default and throws, so a new enum
        /// member also needs a case here.
        /// </summary>
        public static LogisticsApi CreateLogisticsService(LogisticsCompanyLDO company, bool isEUB = false)
        {
            switch (company)
            {
                case LogisticsCompanyLDO.SyveDor:
                    return new SyveDorLogisticsApi(isEUB);                    
                case LogisticsCompanyLDO.DafeiGuoji:
                    return new DafeiGuojiLogisticsApi(isEUB);
                case LogisticsCompanyLDO.CDEKNiuMen:
                    return new CDEKNiuemenLogisticsApi(isEUB);
                case LogisticsCompanyLDO.FuXin:
                    return new FuXinLogisticsApi(isEUB);
                case LogisticsCompanyLDO.COSEX:
                    return new COSEXLogisticsApi(isEUB);
                case LogisticsCompanyLDO.LaoLuo:
                    return new LaoLuoLogisticsApi(isEUB);
                case LogisticsCompanyLDO.YiWuLianJie:
                    return new LianjieLogisticsApi(isEUB);
                case LogisticsCompanyLDO.Nysagawa:
                case LogisticsCompanyLDO.NysagawaEUB:
                    return new NysagawaLogisticsApi(isEUB);
                case LogisticsCompanyLDO.ZJXQ:
                    return new ZJXQLogisticsApi(isEUB);
                case LogisticsCompanyLDO.ZJBH:
                    return new ZJBHLogisticsApi(isEUB);
                case LogisticsCompanyLDO.CDWZ:
                    return new CDWZLogisticsApi(isEUB);
                case LogisticsCompanyLDO.ADAEub:
                    return new ADAEubLogisticsApi(isEUB);
                case LogisticsCompanyLDO.ADA:
                    return new ADALogisticsApi(isEUB);
                case LogisticsCompanyLDO.IMLPacket:
                    return new IMLPacketLogisticsApi(isEUB);
				case LogisticsCompanyLDO.Btd:
					return new BtdLogisticsApi();
				case LogisticsCompanyLDO.SmtOnlineDelivery:
					return new SmtOnlineLogisticsApi();
				case LogisticsCompanyLDO.WeDo:
					return new WedoLogisticsApi();
                case LogisticsCompanyLDO.QShi:
                    return new QShiLogisticsApi(isEUB);
                case LogisticsCompanyLDO.YJie:
                    return new YJieLogisticsApi(isEUB);
                case LogisticsCompanyLDO.SHCMGJSY:
                    return new SHCMGJSYLogisticsApi(isEUB);
                default:
					throw new Exception(string.Format("未实现{0}物流的接口!", company));
			}           
        }

		/// <summary>
		/// Subclass hooks that check the incoming data and throw on anything they reject; the
		/// public methods call them before any carrier work starts.
		/// </summary>
		protected abstract void ValidateOrderDataType(LogisticsOrderLDO order);
		protected abstract void ValidateAccountDataType(LogisticsAccountLDO account);
		protected abstract void ValidatePrintParameterDataType(PrintParameterLDO printParameter);


		/// <summary>
		/// Every public method sets this before validation, and subclasses read it; the private
		/// setter leaves this base class as the only writer.
		/// </summary>
		protected LogisticsAccountLDO Account { get; private set; }
        /// <summary>
        /// Assigning Account first lets both the validation hook and the parameterless overload
        /// read it from the property; the same set, validate, delegate order repeats in the methods
        /// below.
        /// </summary>
        public IList<LogisticsChannelLDO> GetChannels(LogisticsAccountLDO account)
        {
            Account = account;
            ValidateAccountDataType(Account);
            return GetChannels();
        }
        public SubmitResultLDO QueryLogisticsInfo(LogisticsAccountLDO account, string number)
        {
            Account = account;
            ValidateAccountDataType(Account);
            return this.QueryLogisticsInfo(number);
        }
        public IList<LabelTypeLDO> GetLabelType(LogisticsAccountLDO account)
        {
            Account = account;
            ValidateAccountDataType(Account);
            return GetLabelType();
        }
		public string PrintLabel(LogisticsAccountLDO account, PrintParameterLDO printParameter, List<string> args)
		{
			Account = account;
			ValidateAccountDataType(Account);
			ValidatePrintParameterDataType(printParameter);
			return PrintLabel(printParameter, args);
		}

		/// <summary>
		/// Unlike PrintLabel, the byte step is virtual and yields an empty array unless a subclass
		/// overrides it.
		/// </summary>
		public byte[] PrintLabelByte(LogisticsAccountLDO account, PrintParameterLDO printParameter, List<string> args, LogisticsCompanyLDO company)
		{
			Account = account;
			ValidateAccountDataType(Account);
			ValidatePrintParameterDataType(printParameter);
			return PrintLabelByte(printParameter, args, company);
		}
		/// <summary>
		/// Validates the account, then the order, and only then builds the payload and submits it,
		/// so a validation failure throws before CreateSubmitData or Submit runs.
		/// </summary>
		public SubmitResultLDO SubmitOrder(LogisticsAccountLDO account, LogisticsOrderLDO order)
        {
            Account = account;
            ValidateAccountDataType(Account);
            ValidateOrderDataType(order);
            string submitData = CreateSubmitData(order);
            return this.Submit(submitData);
        }
        public bool VerifyAccount(LogisticsAccountLDO account)
        {
            Account = account;
            ValidateAccountDataType(Account);
            return VerifyAccount();
        }

        protected abstract string PrintLabel(PrintParameterLDO printParameter, List<string> args);     

        protected virtual byte[] PrintLabelByte(PrintParameterLDO printParameter, List<string> args, LogisticsCompanyLDO company)
        {
            return new byte[0];
        }
        protected abstract IList<LogisticsChannelLDO> GetChannels();
        protected abstract IList<LabelTypeLDO> GetLabelType();
        protected abstract SubmitResultLDO Submit(string submitData);
        protected abstract SubmitResultLDO QueryLogisticsInfo(string number);
        protected abstract string CreateSubmitData(LogisticsOrderLDO order);
        protected abstract bool VerifyAccount();

        /// <summary>
        /// A null or whitespace value throws unless isNullable is set. A non-blank value is checked
        /// against length only when length is 0 or more, comparing string.Length in characters.
        /// With length 5, "abcdef" throws, while length -1 accepts any non-blank value.
        /// </summary>
        protected void ValidateProperty(string propertyValue, string displayName, int length, bool isNullable = false)
        {
            if (string.IsNullOrWhiteSpace(propertyValue))
            {
                if (!isNullable)
                {
                    throw new Exception(string.Format("{0}不能为空！", displayName));
                }
            }
            else if (length >= 0 && propertyValue.Length > length)
            {
                throw new Exception(string.Format("{0}长度不能超过{1}个字节！", displayName, length));
            }
        }
        /// <summary>
        /// The bound is exclusive: with value 0, both 0 and -1 throw, while 0.01 passes.
        /// </summary>
        protected void ValidateProperty(double propertyValue, string displayName, double value)
        {
            if (propertyValue <= value)
            {
                throw new Exception(string.Format("{0}必须大于{1}！", displayName, value));
            }
        }
        /// <summary>
        /// Requires a non-blank value like the first overload, but applies no length limit.
        /// </summary>
        protected void ValidateProperty(string propertyValue, string displayName)
        {
            if (string.IsNullOrWhiteSpace(propertyValue))
            {
                throw new Exception(string.Format("{0}不能为空！", displayName));
            }
        }
    }
}
