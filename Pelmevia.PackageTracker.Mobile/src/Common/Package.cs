/*
 * Plain data holders for the package tracker. Package adds recipient name, carrier, location,
 * route and status text to the generated package record, along with its status transactions.
 * PackageRecipient pairs a package with a recipient's names, and PackageTransaction turns a
 * numeric status into display text through the field-name cache. PackageTransaction.FromWtObject
 * converts a generated transaction record into the lighter form.
 */
using System;
using Pelmevia.Generated;
using System.Collections.Generic;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile.Common
{
    public class Package : WtPackage
    {
        public String FirstName { get; set; }
        public String LastName { get; set; }
        /// <summary>
        /// Concatenation treats a null name part as empty, so a missing first name still yields a
        /// string, just with a leading space.
        /// </summary>
        public String FullName { get { return FirstName + " " + LastName; } }
        public String Carrier { get; set; }
        public String Location { get; set; }
        public String Site { get; set; }
        public String Route { get; set; }
        public String PackageStatus { get; set; }

        public List<PackageTransaction> Transactions { get; set; }

        public Package()
        {
            // Starts with an empty list so callers can add transactions without a null check.
            Transactions = new List<PackageTransaction>();
        }

    }
    
    /// <summary>
    /// Mimics Recipient table but with first and last name
    /// </summary>
    public class PackageRecipient
    {
        public Int32 PackageId { get; set; }
        public Int32 RecipientId { get; set; }
        public String TrackNumber { get; set; }
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public String FullName { get { return FirstName + " " + LastName; } }

        public PackageRecipient()
        {
        }

    }

    public class PackageTransaction
    {
        public Int32 TransactionId { get; set; }
        public Int32 StatusId { get; set; }
        public DateTime TransDate { get; set; }
        public String Note { get; set; }
        
        public String GetStatusName()
        {
            // Status codes 100 to 400 take their labels from the field-name cache, so they follow
            // the configured wording. Code 500 has a fixed label, and any other code, including 0,
            // gives an empty string.
            switch (StatusId)
            {
                case 100:
                    return FieldNamesCache.GetFieldName(Field.receive);
                case 200:
                    return FieldNamesCache.GetFieldName(Field.enroute);
                case 300:
                    return FieldNamesCache.GetFieldName(Field.hold);
                case 400:
                    return FieldNamesCache.GetFieldName(Field.deliver);
                case 500:
                    return "Updated";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Copies only the id, type and date: TransType becomes StatusId, and Note stays null.
        /// </summary>
        public static PackageTransaction FromWtObject(WtTransaction trans)
        {
            PackageTransaction returnTrans = new PackageTransaction();
            returnTrans.TransactionId = trans.TransactionId;
            returnTrans.StatusId = trans.TransType;
            returnTrans.TransDate = trans.TransDate;
            return returnTrans;
        }

    }

}
