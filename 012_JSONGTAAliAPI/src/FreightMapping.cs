/*
 * Converts a freight-template list response into AliFreightTemplate entities, copying each
 * template's ID, default flag and name.
 */
using JSON.GTA.Ali.Entity;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace JSON.GTA.Ali.API
{
    public static class FreightMapping
    {
        public static IList<AliFreightTemplate> Mapping(this AliexpressFreightListfreighttemplateResponse response)
        {
            if (response != null && response.AeopFreightTemplateDTOList?.Any() == true)
            {
                return response.AeopFreightTemplateDTOList.Select(f => new AliFreightTemplate
                {
                    ID = f.TemplateId,
                    IsDefault = f.IsDefault,
                    Name = f.TemplateName
                }).ToList();
            }
            // A null response or an empty or missing template list gives null, not an empty list,
            // so callers must check for null.
            return null;
        }
    }
}
