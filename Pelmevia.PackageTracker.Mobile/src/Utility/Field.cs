/*
 * Lists the package and recipient fields the app can refer to, numbered 1 to 20, with Unknown as 0
 * so a default-initialized Field reads as unknown.
 */
namespace Pelmevia.PackageTracker.Mobile.Utility
{
    public enum Field
    {
        package = 1,
        trackingNumber = 2,
        receive = 3,
        deliver = 4,
        enroute = 5,
        hold = 6,
        site = 7,
        location = 8,
        route = 9,
        carrier = 10,
        sender = 11,
        status = 12,
        note = 13,
        customFields = 14,
        recipient = 15,
        recipientDepartment = 16,
        recipientManager = 17,
        recipientTitle = 18,
        report = 19,
        guestRecipient = 20,
        Unknown = 0
    }
}
