/*
 * Numbers the table kinds from 1 to 21 with no gaps or duplicates. The same names carry different
 * values in WtObjectType; for example, Site is 4 here but 2 there, so casting one enum to the
 * other changes the meaning.
 */
namespace Pelmevia.Mobile.Utility
{
     // This is now verified        4/30/2007
    public enum WtTableType
    {
        Asset = 1,
        Parms = 2,
        Label = 3,
        Site = 4,
        Location = 5,
        Customer = 6,
        Employee = 7,
        Manufacturer = 8,
        Item = 9,
        User = 10,
        Dispose = 11,
        Supplier = 12,
        Trackby = 13,
        ReasonAdjust = 14,
        ItemPl = 15,
        ItemSupp = 16,
        Ordetail = 17,
        POdetail = 18,
        Units = 19,
        Kit = 20,
        UserSite = 21
    }
}
