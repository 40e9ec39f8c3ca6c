/*
 * Holds a recipient's id, name and package count, which start as zero, an empty name and zero.
 */
using System;

namespace Pelmevia.PackageTracker.Mobile.Rules
{
    public class RecipientPackages
    {
        public int RecipientId { get; set; }
        public String RecipientName { get; set; }
        public int PackageCount { get; set; }
        public RecipientPackages()
        {
            RecipientId = 0;
            RecipientName = String.Empty;
            PackageCount = 0;
        }
    }
}
