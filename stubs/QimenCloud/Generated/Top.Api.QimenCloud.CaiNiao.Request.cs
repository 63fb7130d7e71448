// Stands in for the Qimen SDK (QimenCloud.*, Top.Api.*), which no package registry serves.
// Generated from the calls that 061 MS.Qm.Sdk and 012 JSON.GTA.Ali.API make: only the types and members they use.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QimenCloud.Api;

namespace Top.Api.QimenCloud.CaiNiao.Request
{
    public class CaiNiaoHandoverCancelRequest
    {
        public string GetApiName()
        {
            return "cainiao.handover.cancel";
        }

        public string ShopIdentity { get; set; }
    }

    public class CaiNiaoHandoverCommitRequest
    {
        public string GetApiName()
        {
            return "cainiao.handover.commit";
        }

        public string ShopIdentity { get; set; }
    }

    public class CaiNiaoHandoverContentQueryRequest
    {
        public string GetApiName()
        {
            return "cainiao.handover.content.query";
        }

        public string ShopIdentity { get; set; }
    }

    public class CainiaoHandoverContentSubbagAddRequest
    {
        public string GetApiName()
        {
            return "cainiao.handover.content.subbag.add";
        }

        public string ShopIdentity { get; set; }
    }

    public class CainiaoHandoverPdfGetRequest
    {
        public string GetApiName()
        {
            return "cainiao.handover.pdf.get";
        }

        public string ShopIdentity { get; set; }
    }

    public class CaiNiaoHandoverSavedraftRequest
    {
        public string GetApiName()
        {
            return "cainiao.handover.savedraft";
        }

        public string ShopIdentity { get; set; }
    }

    public class CaiNiaoHandoverUpdateRequest
    {
        public string GetApiName()
        {
            return "cainiao.handover.update";
        }

        public string ShopIdentity { get; set; }
    }

    public class CaiNiaoLogisticsCloudprintGetRequest
    {
        public string GetApiName()
        {
            return "cainiao.logistics.cloudprint.get";
        }

        public string ShopIdentity { get; set; }
    }

    public class CaiNiaoParcelQueryRequest
    {
        public string GetApiName()
        {
            return "cainiao.parcel.query";
        }

        public string ShopIdentity { get; set; }
    }

}
