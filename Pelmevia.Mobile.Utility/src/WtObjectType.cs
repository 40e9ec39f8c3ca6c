/*
 * Numbers the kinds of objects the app handles from 1 to 22, and adds four alias names that share
 * the values of existing members.
 */
namespace Pelmevia.Mobile.Utility
{
    // This is now verified        4/30/2007
    public enum WtObjectType
    {
        Asset = 1,
        Site = 2,
        Location = 3,
        Customer = 4,
        Employee = 5,
        Manufacturer = 6,
        Item = 7,
        ItemAll = 8,
        Class = 9,
        Category = 10,
        Transaction = 11,
        Supplier = 12,
        Adjust_Reason = 13,
        Adjust_Type = 14,
        PO_Number = 15,
        Order_Number = 16,
        LineItem = 17,
        OrderItem = 18,
        KitInfo = 19,
        CustomValue = 20,
        Recipient = 21,
        Package = 22,
        // The names the search form is opened with.
        CustomField = CustomValue,
        wObjLocation = Location,
        wObjRecipient = Recipient,
        wObjPackageList = Package
    }

    
        
}
