/*
 * Reads per-workstation status values from the data store and turns them into strings, integers or
 * OS descriptions for the anti-virus console. Every lookup goes through
 * DataStoreAccessHelper.GetStatusData, under either the anti-virus product id or a fixed GUID
 * product id that carries the OsInfo and LastCoreEvent items. OS strings are dash-separated and
 * tagged with a layout version. GetOsInfoFromString reads the tag, the v1 and v2 parsers check the
 * platform fields, and GetOsInfoForWindows maps the rest to an OsType, service pack and OsBit.
 */
using System;
using System.Collections.Generic;
using Obvilix.Console.SDK;
using Obvilix.Console.SDK.Datastore;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    public class WorkstationStatusItemHelper
    {
        DataStoreAccessHelper m_DataStoreAccessHelper;

        public WorkstationStatusItemHelper(DataStoreAccessHelper i_DataStoreAccessHelper)
        {
            m_DataStoreAccessHelper = i_DataStoreAccessHelper;
        }

        /// <summary>
        /// Returns true when every non-Mac row reports the same OsBit, which is left in o_OsBit. On
        /// the first mismatch it returns false with o_OsBit reset to InvalidOSBit. Example: rows
        /// giving 64, Mac, 64 return true and Bit64; rows giving 32 then 64 return false. No rows,
        /// or only Mac rows, return true with InvalidOSBit. An unparsable row is absorbed if it
        /// comes before the first valid bit, but counts as a mismatch after one.
        /// </summary>
        public bool IsOSBitSameForAllWks(List<WorkstationId> i_WorkstationIdList, ref OsBit o_OsBit)
        {
            bool status = true;
            o_OsBit = OsBit.InvalidOSBit;

            ProductId LoginSessionProductId = new ProductId(new Guid("{B6267655-C0DE-4057-B801-F9FF8612A9C9}"));
            // One query covers all listed workstations; rows are read from DataTable rather than
            // from the per-workstation Data map the other methods use.
            StatusDataResult result = m_DataStoreAccessHelper.GetStatusData(LoginSessionProductId, i_WorkstationIdList);

            for (int iCurrRow = 0; iCurrRow < result.DataTable.Rows.Count; iCurrRow++)
            {
                // The column name embeds the same GUID with underscores. A DBNull cell gives an
                // empty string, which GetOsInfoFromString turns into the invalid type and bit.
                string osInfoString = result.DataTable.Rows[iCurrRow]["tblB6267655_C0DE_4057_B801_F9FF8612A9C9_Status_OsInfo"].ToString();
                WksOsInfo osInfo = GetOsInfoFromString(osInfoString);

                //Check OS Bit; Mac workstations are skipped
                if (osInfo.OsType != OsType.MacOs)
                {
                    if (o_OsBit == OsBit.InvalidOSBit)
                        o_OsBit = osInfo.OsBit;
                    else if (o_OsBit != osInfo.OsBit)
                    {
                        status = false;
                        o_OsBit = OsBit.InvalidOSBit;
                        break;
                    }
                }
            }

            return status;
        }

        public string GetWorksationVersion(WorkstationId i_WorkstationId)
        {
            string sProductVersion = GetStatusItemValue(i_WorkstationId, AntiVirusConstants.ProductId, "Version");
            // A missing item and the value "-1" both come back as an empty string; the two getters
            // below follow the same rule.
            if (String.IsNullOrEmpty(sProductVersion) || sProductVersion.Equals("-1"))
                return "";
            
            return sProductVersion;
        }

        public string GetWorksationVirusDefVersion(WorkstationId i_WorkstationId)
        {
            string sVirusDefVersion = GetStatusItemValue(i_WorkstationId, AntiVirusConstants.ProductId, "DefinitionsVersion");
            if (String.IsNullOrEmpty(sVirusDefVersion) || sVirusDefVersion.Equals("-1"))
                return "";
                        
            return sVirusDefVersion;
        }

        public string GetWorksationPolicyName(WorkstationId i_WorkstationId)
        {
            string sPolicyName = GetStatusItemValue(i_WorkstationId, AntiVirusConstants.ProductId, "PolicyName");
            if (String.IsNullOrEmpty(sPolicyName) || sPolicyName.Equals("-1"))
                return "";
                        
            return sPolicyName;
        }   

        public WksOsInfo GetWorkstationOsInfo(WorkstationId i_WorkstationId)
        {
            // Starting from the invalid pair means a workstation with no OsInfo item yields
            // InvalidOSType and InvalidOSBit rather than failing.
            WksOsInfo osInfo = new WksOsInfo(OsType.InvalidOSType, OsBit.InvalidOSBit);

            ProductId LoginSessionProductId = new ProductId(new Guid("{B6267655-C0DE-4057-B801-F9FF8612A9C9}"));
            string osInfoString = GetStatusItemValue(i_WorkstationId, LoginSessionProductId, "OsInfo");

            if (!String.IsNullOrEmpty(osInfoString))
            {
                osInfo = GetOsInfoFromString(osInfoString);
            }

            return osInfo;
        }

        /// <summary>
        /// Splits on '-' and dispatches on the first field, compared case-insensitively. Any tag
        /// other than "v1" or "v2", or fewer than two fields, returns the invalid pair. Example:
        /// "v2-T-Win-..." puts the Windows fields at index 3, while "v1-T-..." puts them at index
        /// 2.
        /// </summary>
        private WksOsInfo GetOsInfoFromString(string OsInfoString)
        {
            WksOsInfo osInfo = new WksOsInfo(OsType.InvalidOSType, OsBit.InvalidOSBit);
            string[] osInfoItems = OsInfoString.Split(new Char[] { '-' });

            if (osInfoItems == null || osInfoItems.Length < 2)
                return osInfo;

            if (String.Compare(osInfoItems[0], "v1", true) == 0)
            {
                GetV1OsInfoFromDisplayString(osInfoItems, ref osInfo, 1);
            }

            if (String.Compare(osInfoItems[0], "v2", true) == 0)
            {
                GetV2OsInfoFromDisplayString(osInfoItems, ref osInfo, 1);
            }

            return osInfo;
        }

        /// <summary>
        /// In the v1 layout, field b must be "T" (any case) or nothing is set; with no platform
        /// field, parsing goes straight to the Windows fields.
        /// </summary>
        private void GetV1OsInfoFromDisplayString(string[] osInfoItems, ref WksOsInfo osInfo, int b)
        {
            if (osInfoItems == null || osInfoItems.Length < 2)
                return;

            //check if Windows
            if (String.Compare(osInfoItems[b], "T", true) != 0)
                return;

            GetOsInfoForWindows(osInfoItems, ref osInfo, 2);
        }

        /// <summary>
        /// After the "T" check, "Win" parses the Windows fields and "Mac" sets only OsType, leaving
        /// OsBit invalid. Any other value leaves osInfo unchanged. A two-field string throws
        /// IndexOutOfRangeException at b+1.
        /// </summary>
        private void GetV2OsInfoFromDisplayString(string[] osInfoItems, ref WksOsInfo osInfo, int b)
        {

            if (osInfoItems == null || osInfoItems.Length < 2)
                return;

            //check if Windows
            if (String.Compare(osInfoItems[b], "T", true) != 0)
                return;

            if (String.Compare(osInfoItems[b+1], "Win", true) == 0)
            {
                GetOsInfoForWindows(osInfoItems, ref osInfo, 3);
            }

            if (String.Compare(osInfoItems[b + 1], "Mac", true) == 0)
            {
                osInfo.OsType = OsType.MacOs;
            }
        }

        /// <summary>
        /// Reads fields relative to b, so at least b+9 fields are needed or an index exception is
        /// thrown. Example with b = 3: fields 3 and 4 equal to "6" and "3", with field 10 equal to
        /// "1", give Win81, and field 11 equal to "64" gives Bit64. A major field other than "5" or
        /// "6" keeps the caller's OsType.
        /// </summary>
        private WksOsInfo GetOsInfoForWindows(string[] osInfoItems, ref WksOsInfo osInfo, int b)
        {
            //Is Windows 8.1 or Windows Server 2012 R2
            if (osInfoItems[b].Equals("6"))
            {
                if (osInfoItems[b + 1].Equals("3"))
                {
                    if (osInfoItems[b + 7].Equals("1"))
                        osInfo.OsType = OsType.Win81;
                    else
                        osInfo.OsType = OsType.WinServer2012R2;
                }
                //Is Windows 8 or Windows Server 2012
                else if (osInfoItems[b + 1].Equals("2"))
                {
                    if (osInfoItems[b + 7].Equals("1"))
                        osInfo.OsType = OsType.Win8;
                    else
                        osInfo.OsType = OsType.WinServer2012;
                }
                //Is Windows 7 or Windows Server 2008 R2
                else if (osInfoItems[b + 1].Equals("1"))
                {
                    if (osInfoItems[b + 2].Equals("7100"))
                        osInfo.OsType = OsType.Win7RC1;
                    else
                        osInfo.OsType = OsType.Win7;
                }
                //Is Windows Vista or Windows Server 2008
                else if (osInfoItems[b+1].Equals("0"))
                {
                    //Vista
                    if (osInfoItems[b + 7].Equals("1"))
                        osInfo.OsType = OsType.WinVista;

                    else
                        osInfo.OsType = OsType.WinServer2008;
                }
            }
            //Is Windows Vista or Windows Server 2008
            if (osInfoItems[b].Equals("6") && osInfoItems[b + 1].Equals("0"))
            {
                //Vista
                if (osInfoItems[b + 7].Equals("1"))
                    osInfo.OsType = OsType.WinVista;
                else
                    osInfo.OsType = OsType.WinServer2008;
            }
            //Is XP or Windows Server 2003 or 2000
            //We are using version for XP or Server 2003
            else if (osInfoItems[b].Equals("5"))
            {
                //XP or Server 2003
                if (osInfoItems[b + 1].Equals("2"))
                {
                    //Is 64 bit
                    if (osInfoItems[b + 8].Equals("64"))
                    {
                        //XP
                        if (osInfoItems[b + 7].Equals("1"))
                            osInfo.OsType = OsType.WinXp;
                        else
                            osInfo.OsType = OsType.WinServer2003;
                    }
                    else
                    {
                        osInfo.OsType = OsType.WinServer2003;
                    }
                }
                //Is XP
                else if (osInfoItems[b + 1].Equals("1"))
                    osInfo.OsType = OsType.WinXp;
                //Is 2000
                else if (osInfoItems[b + 1].Equals("0"))
                    osInfo.OsType = OsType.Win2K;
            }

            // Parsed even when the version was not recognised, so a non-numeric field throws
            // FormatException.
            osInfo.iServicePack = Int32.Parse(osInfoItems[b + 4]);

            //get OS Bit
            if (osInfoItems[b + 8].Equals("32"))
                osInfo.OsBit = OsBit.Bit32;
            // Any other value keeps OsBit as passed in, which is InvalidOSBit from both callers
            // here.
            if (osInfoItems[b + 8].Equals("64"))
                osInfo.OsBit = OsBit.Bit64;

            return osInfo;
        }

        /// <summary>
        ///  Helper method to get a status item value
        /// </summary>
        ///<param name="i_WorkstationId">workstation in context</param>
        ///<param name="productId">product GUID</param>
        /// <param name="statusItemId">status item id to get value for</param>
        private string GetStatusItemValue(WorkstationId i_WorkstationId, ProductId productId, string statusItemId)
        {
            // Queries a single workstation and returns the first non-null value whose item id
            // string matches statusItemId exactly (case-sensitive). If there is no such item, it
            // returns an empty string.
            List<WorkstationId> lstWorkstationId = new List<WorkstationId>();
            lstWorkstationId.Add(i_WorkstationId);
            StatusDataResult statusDataResult = m_DataStoreAccessHelper.GetStatusData(productId, lstWorkstationId);

            WorkstationStatus workstationStatus = new WorkstationStatus(i_WorkstationId);
            // When the workstation is missing from the result, TryGetValue sets workstationStatus
            // to null, so the loop is skipped.
            statusDataResult.Data.TryGetValue(i_WorkstationId, out workstationStatus);

            string status = "";
            if (workstationStatus != null)
            {
                foreach (StatusItem item in workstationStatus.StatusItems)
                {
                    if (item.StatusItemId.ToString().Equals(statusItemId) && item.Value != null)
                    {
                        status = item.Value.ToString();
                        break;
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Returns one entry per requested id, filled from the anti-virus product's items and
        /// defaulting to an empty string. A null or empty list gives an empty dictionary; a
        /// repeated id makes Dictionary.Add throw ArgumentException. Example: requesting Version
        /// and PolicyName when only Version is present gives PolicyName as "".
        /// </summary>
        public Dictionary<string, string> GetStatusItemValues(WorkstationId i_WorkstationId, List<string> statusItemIds)
        {
            Dictionary<string, string> statusItemDictionary = new Dictionary<string, string>();

            if (statusItemIds == null || statusItemIds.Count == 0)
                return statusItemDictionary;

            foreach (string statusItem in statusItemIds)
            {
                statusItemDictionary.Add(statusItem, "");
            }

            List<WorkstationId> lstWorkstationId = new List<WorkstationId>();
            lstWorkstationId.Add(i_WorkstationId);
            StatusDataResult statusDataResult = m_DataStoreAccessHelper.GetStatusData(AntiVirusConstants.ProductId, lstWorkstationId);

            WorkstationStatus workstationStatus = new WorkstationStatus(i_WorkstationId);
            statusDataResult.Data.TryGetValue(i_WorkstationId, out workstationStatus);
            int iItemCount = 0;
            if (workstationStatus != null)
            {
                foreach (StatusItem item in workstationStatus.StatusItems)
                {
                    if (statusItemIds.Contains(item.StatusItemId.ToString()) && item.Value != null)
                    {
                        statusItemDictionary[item.StatusItemId.ToString()] = item.Value.ToString();

                        iItemCount++;
                        if (iItemCount == statusItemDictionary.Count)
                            break;
                    }
                }
            }

            return statusItemDictionary;
        }

        /// <summary>
        /// Empty or absent gives 0. Unlike the string getters, "-1" is not filtered and parses to
        /// -1, and a non-numeric value throws FormatException.
        /// </summary>
        public int GetWorksationLastEvent(WorkstationId i_WorkstationId)
        {
            string sLastEvent = GetStatusItemValue(i_WorkstationId, AntiVirusConstants.ProductId, "LastEvent");
            if (String.IsNullOrEmpty(sLastEvent))
                return 0;

            return Int32.Parse(sLastEvent);
        }
        public int GetLastCoreEvent(WorkstationId i_WorkstationId)
        {
            // Same rules as GetWorksationLastEvent, but read under the fixed GUID product id that
            // also holds OsInfo.
            ProductId LoginSessionProductId = new ProductId(new Guid("{B6267655-C0DE-4057-B801-F9FF8612A9C9}"));
            string sLastEvent = GetStatusItemValue(i_WorkstationId, LoginSessionProductId, "LastCoreEvent");
            if (String.IsNullOrEmpty(sLastEvent))
                return 0;

            return Int32.Parse(sLastEvent);
        }
    }
}
