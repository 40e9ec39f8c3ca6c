using System.Windows.Forms;
using Pelmevia.PackageTracker.Mobile;

namespace Pelmevia.PackageTracker.Mobile.Common
{
    // hard code these values as seperate enums to avoid coordinated release with PackageTracker.Windows.LogicLayer project
    public enum PackageStatus
    {
        /// <summary>
        /// IpSync sits far below the 100-step status codes, so it never overlaps them.
        /// </summary>
        IpSync = -999,
        Receive = 100,
        Enroute = 200,
        Hold = 300,
        Deliver = 400,
        Edit = 500,
        received = Receive, Received = Receive,
        enroute = Enroute, OutForDelivery = Enroute,
        hold = Hold,
        delivered = Deliver, Delivered = Deliver,
        carrierupdate = Edit
    }
}
