/*
 * Holds the request and result types for listing a remote workstation's file system, and the
 * processor that fills them. EnumRemoteFileSystemParams carries the root directory and a
 * show-files flag. The processor sends both in a remote EnumFileSystem call and, on a zero
 * ResultCode, stores the returned SubTree text in an EnumRemoteFileSystemActionResult handed to
 * Done. The params and result types copy themselves through copy constructors, so Clone returns a
 * new instance of the same subtype with the same field values.
 */
using System;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Adds the listed subtree text to the antivirus failure code; the processor sets it only when
    /// the remote ResultCode is 0.
    /// </summary>
    [Serializable]
    class EnumRemoteFileSystemActionResult : AntiVirusActionResult
    {
        private string m_EnumFileSystemResult;
        public string EnumFileSystemResult
        {
            get { return m_EnumFileSystemResult; }
            set { m_EnumFileSystemResult = value; }
        }
        public EnumRemoteFileSystemActionResult(AntiVirusActionFailureCode resultCode)
            : base(resultCode) { }
        /// <summary>
        /// Copies the base fields through the base copy constructor, then the subtree string.
        /// </summary>
        public EnumRemoteFileSystemActionResult(EnumRemoteFileSystemActionResult src)
            : base((AntiVirusActionResult)src)
        {
            m_EnumFileSystemResult = src.m_EnumFileSystemResult;
        }
        public override Obvilix.Console.SDK.TaskActionResult Clone()
        {
            return new EnumRemoteFileSystemActionResult(this);
        }
    }

    /// <summary>
    /// The root and the show-files flag are set by the constructor and can still be changed through
    /// the properties before processing.
    /// </summary>
    [Serializable]
    class EnumRemoteFileSystemParams : TaskActionParams
    {
        private string m_strRoot;
        private bool m_bIsShowFiles;

        public EnumRemoteFileSystemParams(EnumRemoteFileSystemParams src)
            : base((TaskActionParams)src)
        {
            m_bIsShowFiles = src.m_bIsShowFiles;
            m_strRoot = src.m_strRoot;
        }

        public EnumRemoteFileSystemParams(ActionId actionId, string i_strRoot, bool i_bShowFiles)
            : base(actionId)
        {
            m_strRoot = i_strRoot;
            m_bIsShowFiles = i_bShowFiles;
        }
        public override Obvilix.Console.SDK.TaskActionParams Clone()
        {
            return new EnumRemoteFileSystemParams(this);
        }

        public bool IsShowFiles
        {
            get { return m_bIsShowFiles; }
            set { m_bIsShowFiles = value; }
        }

        public string RootDirectory
        {
            get { return m_strRoot; }
            set { m_strRoot = value; }
        }

    }

    // Main Requester class for handling EnumFileSystem actions
    class EnumRemoteFileSystemProcessor : ActionProcessor
    {
        private ActionId m_thisActionId = null;
        Obvilix.Console.Common.Tracing m_tracer = new Obvilix.Console.Common.Tracing("Anti-Virus", "EnumRemoteFileSystemProcessor");

        public EnumRemoteFileSystemProcessor(
                ActionId actionId,
                INetworkCommunication wmiHelper)
            :
            base(wmiHelper)
        {
            m_thisActionId = actionId;
        }

        public override ActionId ActionId
        {
            get
            {
                return m_thisActionId;
            }
        }

        /// <summary>
        /// Expects an ActionThreadProcInfo whose TaskActionParams are EnumRemoteFileSystemParams,
        /// and calls Done once at the end with the result.
        /// </summary>
        public override void ProcessActionThreadProc(object actionThreadProcInfo)
        {
            ActionThreadProcInfo procInfo = (ActionThreadProcInfo)actionThreadProcInfo;

            // Starts as failed, so a nonzero ResultCode leaves it failed with no subtree.
            EnumRemoteFileSystemActionResult returnResult = new EnumRemoteFileSystemActionResult(AntiVirusActionFailureCode.failed);

            EnumRemoteFileSystemParams reqParams;

            reqParams = procInfo.TaskActionParams as EnumRemoteFileSystemParams;

            string strRoot = reqParams.RootDirectory;

            // The flag is sent as an int: 1 when files are requested, 0 otherwise.
            int IsIncludeFiles = (reqParams.IsShowFiles) ? 1 : 0;

            object[] outputParams;

            // Triples of name, type and value, with IncludeFiles first and RootDir second.
            object[] inputParams = new object[] {    "IncludeFiles", "int", IsIncludeFiles,
                                                     "RootDir", "string", strRoot };

            // Invoke the Remote EnumFileSystem WMI Call
            CommunicationResult comResult = NetComm.InvokeRemoteMethod(procInfo.WorkstationId, procInfo.ConnectionInfo, "root\\Obvilix|AntiVirusBD_v1|", "EnumFileSystem", inputParams, out outputParams);

            // A failed call is reported with the plain failed code, not with a communication
            // result built from comResult.
            if (comResult.Failed)
            {
                returnResult = new EnumRemoteFileSystemActionResult(AntiVirusActionFailureCode.failed);
            }
            else
            {
                int nResultCode = (int)NetComm.RetrieveParamValue(outputParams, "ResultCode");
                if (nResultCode == 0)
                {
                    // Convert.ToString turns a null SubTree into an empty string, so a successful
                    // result never carries null text.
                    string strSubTree = System.Convert.ToString(NetComm.RetrieveParamValue(outputParams, "SubTree"));
                    returnResult = new EnumRemoteFileSystemActionResult(AntiVirusActionFailureCode.no_failure);
                    returnResult.EnumFileSystemResult = strSubTree;
                }
            }

            procInfo.Done(returnResult);
        }
    }
}
