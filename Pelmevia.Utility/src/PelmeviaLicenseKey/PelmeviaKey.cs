using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Pelmevia.Utility.PelmeviaLicenseKey
{
    /// <summary>
    /// Class to encapsulate the activation key management used in the products.
    /// This code allows the management of normal activation as well as evaluation products.
    /// Demo or version locking sould be handled by a single evaluation key that checks for
    /// validity using another key method to understand length of time or version.
    /// </summary>
    public class PelmeviaKey
    {
        // These are the possible product ids in the key
        public enum ProductIds
        {
            /// <summary>
            /// Values here are the two digits at key positions 2 and 3. InitKey maps each one to a
            /// ProductTypes value, and a key whose id it does not handle never validates.
            /// </summary>
            KEY_PRODID_FONTWARE = 37,
            KEY_PRODID_FONTWARE_ACTIVATED = 38,
            KEY_PRODID_FONTWARE_SYMBOLOGY = 39,
            KEY_PRODID_TEMPLATE_MANAGER = 90,
            KEY_PRODID_TEMPLATE_MANAGER_ACTIVATED = 91,
            KEY_PRODID_MOBILE_ASSET = 80,
            KEY_PRODID_MOBILE_ASSET_ACTIVATED = 81,
            KEY_PRODID_MOBILE_ASSET_MOBILELICENSE = 82,
            KEY_PRODID_ASSET_WEB = 84,
            KEY_PRODID_ASSET_WEB_ACTIVATED = 85,
            KEY_PRODID_LABELER = 29,
            KEY_PRODID_LABELER_ACTIVATED = 30,
            KEY_PRODID_INVENTORY_CONTROL = 70,
            KEY_PRODID_INVENTORY_CONTROL_ACTIVATED = 79,
            KEY_PRODID_INVENTORY_CONTROL_QB = 58,
            KEY_PRODID_INVENTORY_CONTROL_QB_ACTIVATED = 59,
            KEY_PRODID_NEST = 41,
            KEY_PRODID_NEST_ACTIVATED = 42,
            KEY_PRODID_MOBILE_ASSET_EDU = 86,
            KEY_PRODID_MOBILE_ASSET_EDU_ACTIVATED = 87,
        };

        // we need to translate product ids from legacy like the 3 for fontware which is activated
        public enum ProductTypes
        {
            /// <summary>
            /// GetProductType returns these values, so the processor's valid-id lists must hold
            /// them rather than the ProductIds read from the key.
            /// </summary>
            KEY_PRODTYPE_FONTWARE = 3,
            KEY_PRODTYPE_FONTWARE_ACTIVATED = 36,
            KEY_PRODTYPE_FONTWARE_SYMBOLOGY = 37,
            KEY_PRODTYPE_TEMPLATE_MANAGER = 38,
            KEY_PRODTYPE_TEMPLATE_MANAGER_ACTIVATED = 39,
            KEY_PRODTYPE_MOBILE_ASSET = 21,
            KEY_PRODTYPE_MOBILE_ASSET_ACTIVATED = 22,
            KEY_PRODTYPE_MOBILE_ASSET_MOBILELICENSE = 23,
            KEY_PRODTYPE_ASSET_WEB = 42,
            KEY_PRODTYPE_ASSET_WEB_ACTIVATED = 43,
            KEY_PRODTYPE_LABELER = 1,
            KEY_PRODTYPE_LABELER_ACTIVATED = 29,
            KEY_PRODTYPE_INVENTORY_CONTROL = 13,
            KEY_PRODTYPE_INVENTORY_CONTROL_ACTIVATED = 24,
            KEY_PRODTYPE_INVENTORY_CONTROL_QB = 46,
            KEY_PRODTYPE_INVENTORY_CONTROL_QB_ACTIVATED = 47,
            KEY_PRODTYPE_NEST = 4,
            KEY_PRODTYPE_NEST_ACTIVATED = 28,
            KEY_PRODTYPE_MOBILE_ASSET_EDU = 48,
            KEY_PRODTYPE_MOBILE_ASSET_EDU_ACTIVATED = 49,
        };

        // group types
        public enum FeatureGroup { GroupRsrv = 0, GroupLot = 1 };

        /// <summary>
        /// Constructor that reads a key from the registry.
        /// </summary>
        /// <param name="rootKey">The registry key where it is read and written out to.</param>
        /// <param name="sRegLocation">The registry subkey.</param>
        public PelmeviaKey(RegistryKey rootKey, string sRegLocation)
        {
            // Any registry failure is swallowed and leaves the key null, so Validate then returns
            // false instead of throwing.
            GrabKey(rootKey, sRegLocation);
        }

        /// <summary>
        /// Constructor that takes a key in explicitly.
        /// </summary>
        /// <param name="sKey"></param>
        public PelmeviaKey(string sKey)
        {
            m_sKey = sKey;
        }

        /// <summary>
        /// Get the product type for this product.
        /// </summary>
        /// <returns>The enumerated product type.</returns>
        public int GetProductType()
        {
            // This only has meaning after Validate has run InitKey; before that it is 0.
            return m_prodtype;
        }

        /// <summary>
        /// Takes apart the key in the key member variable.
        /// </summary>
        private void InitKey()
        {
            // Init and verify the key.
            m_sKey = m_sKey.Trim().Replace("-", "");
            // A key is 19 digits once dashes and outer spaces are removed. Anything past the 19th
            // character is dropped, so trailing text does not make a key invalid.
            if (m_sKey.Length > 18)
            {
                m_sKey = m_sKey.Substring(0, 19);
            }

            char[] carr = m_sKey.ToCharArray();
            // Shorter keys and non-digit characters throw here, and so does a null key on Trim.
            // Validate turns every exception into false.
            if (carr.Length != 19)
            {
                throw new Exception();
            }
            for (int i = 0; i < carr.Length; i++)
            {
                if (!Char.IsDigit(carr[i]))
                {
                    throw new Exception();
                }
            }

            // Digit layout: 0-1 algorithm id, 2-3 product id, 13 license id, 14-18 serial.
            // Positions 4-12 interleave the lot, reserve and check digits exactly as GenerateKey
            // writes them.
            m_algoid = Convert.ToInt32(m_sKey.Substring(0, 2));
            m_prodid = Convert.ToInt32(m_sKey.Substring(2, 2));
            // Lot digits sit at 5 and 7 in order. Reserve digits are read from 11 then 9 because
            // GenerateKey writes the reserve's second digit first.
            m_lotid = Convert.ToInt32(m_sKey.Substring(5, 1) + m_sKey.Substring(7, 1));
            m_licid = Convert.ToInt32(m_sKey.Substring(13, 1));
            m_serno = Convert.ToInt32(m_sKey.Substring(14));
            m_rsvr = Convert.ToInt32(m_sKey.Substring(11, 1) + m_sKey.Substring(9, 1));
            // The five check digits are stored reversed: position 12 holds the first digit and
            // position 4 the last.
            m_calc = Convert.ToInt32(m_sKey.Substring(12, 1) + m_sKey.Substring(10, 1) + m_sKey.Substring(8, 1) + m_sKey.Substring(6, 1) + m_sKey.Substring(4, 1));

            // construct validation calc
            int[] lnMulMods = new int[]{    7,1,1,1,
                                                7,1,1,1,
                                                5,3,2,3,
                                                7,5,3,6,
                                                5,7,4,9,
                                                7,3,5,8,
                                                5,1,6,7,
                                                7,5,7,4,
                                                5,7,8,5  };
            // Each algorithm id selects four consecutive table entries, so only ids 0 through 8
            // fit the 36-entry table; larger ids throw and the key is rejected. This table and
            // formula must match GenerateKey's, or generated keys will not validate.
            int n = m_algoid;
            // Example with algorithm 0 (entries 7,1,1,1), serial 12345, product 38, lot 0, license
            // 1 and reserve 0: (12345 % 7 + 1) * 38 = 190, times (0 + 1 + 1) = 380, plus 0, minus
            // 87654 gives -87274, so the check digits must read 87274.
            m_checkcalc = System.Math.Abs(((m_serno % lnMulMods[4 * n] + lnMulMods[4 * n + 1]) * m_prodid) * (m_lotid + m_licid + lnMulMods[4 * n + 2]) + lnMulMods[4 * n + 3] * m_rsvr - (99999 - m_serno));

            // Convert product ids to product types.
            switch (m_prodid)
            {
                case (int)ProductIds.KEY_PRODID_FONTWARE_ACTIVATED:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_FONTWARE_ACTIVATED;
                    break;
                case (int)ProductIds.KEY_PRODID_FONTWARE:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_FONTWARE;
                    break;
                case (int)ProductIds.KEY_PRODID_FONTWARE_SYMBOLOGY:
                    break;
                case (int)ProductIds.KEY_PRODID_LABELER_ACTIVATED:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_LABELER_ACTIVATED;
                    break;
                case (int)ProductIds.KEY_PRODID_LABELER:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_LABELER;
                    break;
                case (int)ProductIds.KEY_PRODID_NEST_ACTIVATED:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_NEST_ACTIVATED;
                    break;
                case (int)ProductIds.KEY_PRODID_NEST:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_NEST;
                    break;
                case (int)ProductIds.KEY_PRODID_TEMPLATE_MANAGER_ACTIVATED:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_TEMPLATE_MANAGER_ACTIVATED;
                    break;
                case (int)ProductIds.KEY_PRODID_TEMPLATE_MANAGER:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_TEMPLATE_MANAGER;
                    break;
                case (int)ProductIds.KEY_PRODID_INVENTORY_CONTROL:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_INVENTORY_CONTROL;
                    break;
                case (int)ProductIds.KEY_PRODID_INVENTORY_CONTROL_ACTIVATED:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_INVENTORY_CONTROL_ACTIVATED;
                    break;
                case (int)ProductIds.KEY_PRODID_INVENTORY_CONTROL_QB:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_INVENTORY_CONTROL_QB;
                    break;
                case (int)ProductIds.KEY_PRODID_INVENTORY_CONTROL_QB_ACTIVATED:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_INVENTORY_CONTROL_QB_ACTIVATED;
                    break;
                case (int)ProductIds.KEY_PRODID_MOBILE_ASSET:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_MOBILE_ASSET;
                    break;
                case (int)ProductIds.KEY_PRODID_MOBILE_ASSET_ACTIVATED:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_MOBILE_ASSET_ACTIVATED;
                    break;
                case (int)ProductIds.KEY_PRODID_MOBILE_ASSET_MOBILELICENSE:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_MOBILE_ASSET_MOBILELICENSE;
                    break;
                case (int)ProductIds.KEY_PRODID_ASSET_WEB:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_ASSET_WEB;
                    break;
                case (int)ProductIds.KEY_PRODID_ASSET_WEB_ACTIVATED:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_ASSET_WEB_ACTIVATED;
                    break;
                case (int)ProductIds.KEY_PRODID_MOBILE_ASSET_EDU:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_MOBILE_ASSET_EDU;
                    break;
                case (int)ProductIds.KEY_PRODID_MOBILE_ASSET_EDU_ACTIVATED:
                    m_prodtype = (int)ProductTypes.KEY_PRODTYPE_MOBILE_ASSET_EDU_ACTIVATED;
                    break;
                default:
                    // -1 makes Validate fail, because Validate requires a non-negative product
                    // type.
                    m_prodtype = -1;
                    break;
            }
        }

        /// <summary>
        /// Validity testing function. Takes an algorithm id list as a parameter.
        /// If the id list is null the key is treated as invalid.
        /// </summary>
        /// <returns>bool true if valid key and valid algorithm, folse otherwise.</returns>
        public bool Validate(List<Int32> nAlgIds)        // nAlgId = algorigthm id for product
        {
            bool bret = false;
            try
            {
                // InitKey stores the key in its normalized form, so calling Validate again parses
                // the same digits.
                this.InitKey();
                // A null algorithm id list throws inside Contains and lands in the catch, so the
                // key counts as invalid.
                bret = (m_checkcalc == m_calc) && (nAlgIds.Contains(m_algoid) && m_prodtype >= 0);
            }
            catch (Exception )
            {
                bret = false;
            }
            return bret;
        }

        /// <summary>
        /// Tries to see if any permissions are set.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="nMask"></param>
        /// <returns></returns>
        public bool QueryFeature(FeatureGroup group, int nMask)
        {
            bool bret = false;
            // Both groups are two-digit decimal fields (0-99) tested as bit masks. For example, a
            // lot id of 5 with mask 4 returns true. A group not listed here returns false.
            switch (group)
            {
                case FeatureGroup.GroupRsrv:
                    bret = ((m_rsvr & nMask) != 0);
                    break;
                case FeatureGroup.GroupLot:
                    bret = ((m_lotid & nMask) != 0);
                    break;
            }
            return bret;
        }

        /// <summary>
        /// Private to grab key from registry.
        /// </summary>
        /// <param name="rootKey"></param>
        /// <param name="SubKey"></param>
        /// <returns></returns>
        private bool GrabKey(RegistryKey rootKey, string SubKey)
        {
            bool bret = false;
            try
            {
                // A missing subkey makes OpenSubKey return null, so GetValue throws and the method
                // returns false with the key unset.
                RegistryKey key = rootKey.OpenSubKey(SubKey, false);
                // The key is always read from the value named "License", whatever value name the
                // processor is given.
                m_sKey = (String)key.GetValue("License");
                key.Close();
                bret = true;
            }
            catch (Exception)
            {
            }
            return bret;
        }

        /// <summary>
        /// Generates keys from parameters.
        /// </summary>
        /// <param name="key">The return string with the generated key.</param>
        /// <param name="nalgid"></param>
        /// <param name="nprodid"></param>
        /// <param name="nlotid"></param>
        /// <param name="nlicid"></param>
        /// <param name="nresrv"></param>
        /// <param name="nserno"></param>
        /// <returns>Returns 1 if the key is generated successfully, 0 otherwise.</returns>
        static public int GenerateKey(ref string key, int nalgid, int nprodid, int nlotid, int nlicid, int nresrv, int nserno)
        {
            int nret = -1;
            try
            {
                string stemp;
                int algoid = nalgid;
                int[] lnMulMods = new int[]{    7,1,1,1,
                                                7,1,1,1,
                                                5,3,2,3,
                                                7,5,3,6,
                                                5,7,4,9,
                                                7,3,5,8,
                                                5,1,6,7,
                                                7,5,7,4,
                                                5,7,8,5  };
                // This must stay the same formula as InitKey's check. An algorithm id above 8
                // throws here and the method returns 0.
                int nCalc = System.Math.Abs(((nserno % lnMulMods[4 * algoid] + lnMulMods[4 * algoid + 1]) * nprodid) * (nlotid + nlicid + lnMulMods[4 * algoid + 2]) + lnMulMods[4 * algoid + 3] * nresrv - (99999 - nserno));

                // Pad out values and reverse
                string sa = nalgid.ToString().PadLeft(2, '0');
                string sp = nprodid.ToString().PadLeft(2, '0');
                // Every field must fit its padded width to give 19 digits. Ids, lot and reserve
                // must be 0-99, and the serial at most 5 digits. Only the first digit of the
                // license id is kept. Only the first five digits of the check value are placed, so
                // it must be below 100000 for the key to validate.
                string sc = nCalc.ToString().PadLeft(5, '0');
                string sl = nlotid.ToString().PadLeft(2, '0');
                string sr = nresrv.ToString().PadLeft(2, '0');
                string si = nlicid.ToString();
                string ss = nserno.ToString().PadLeft(5, '0');

                // Now reverse insert in order to determine positioning
                key = "";
                // Positions 4 to 12 alternate check digits, from last to first, with lot and
                // reserve digits; InitKey reads them back in this arrangement.
                key += sa;
                key += sp;
                key += sc.Substring(4, 1);
                key += sl.Substring(0, 1);
                key += sc.Substring(3, 1);
                key += sl.Substring(1, 1);
                key += sc.Substring(2, 1);
                key += sr.Substring(1, 1);
                key += sc.Substring(1, 1);
                key += sr.Substring(0, 1);
                key += sc.Substring(0, 1);
                key += si.Substring(0, 1);
                key += ss;
                nret = 1;
            }
            catch (Exception)
            {
                // The key string may be left empty or partly built, so callers must see a return
                // of 1 before using it.
                nret = 0;   // generation failed 
            }
            return nret;
        }

        private string m_sKey;      // the key being processed
        private int m_rsvr;
        private int m_lotid;
        private int m_licid;
        private int m_serno;
        private int m_prodid;
        private int m_prodtype;
        private int m_calc;
        private int m_checkcalc;
        private int m_algoid;
    }
}
