namespace JSON.GTA.Logistics.CDEKHaiWai
{
}
