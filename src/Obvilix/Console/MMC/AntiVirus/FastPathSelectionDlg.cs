/*
 * Describes the items of a browse tree for choosing scan targets. A tree node carries a
 * browse-item struct and a flag that records whether it has been expanded. The struct has factory
 * methods for the fixed entries (desktop, documents, computer, network, remote machine, domain,
 * and a "//" dummy entry). Machine name "." marks the local machine. ExtractParam fills an item
 * from a '|'-separated parameter string and reports whether both a path and a recognized type were
 * found.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Security.Principal;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// TreeNode that carries its browse item and an expansion flag alongside the normal node data.
    /// </summary>
    internal class AVTreeNode : TreeNode
    {
        /// <summary>
        /// The parameterless struct initializer leaves the strings null and the enums at their zero
        /// values, unlike the bool constructor, which sets empty strings.
        /// </summary>
        FAVBROWSEITEM m_lParam = new FAVBROWSEITEM();

        /// <summary>
        /// FAVBROWSEITEM is a struct, so this getter returns a copy. A changed item must be
        /// assigned back through the setter to reach the node.
        /// </summary>
        public FAVBROWSEITEM lParam
        {
            get { return m_lParam; }
            set { m_lParam = value; }
        }

        bool m_bIsAlareadyExpanded = false;
        public bool IsAlreadyExpanded
        {
            get { return m_bIsAlareadyExpanded; }
            set { m_bIsAlareadyExpanded = value; }
        }
    }
    struct FAVBROWSEITEM
    {
        public bool				bSelectable;
        public FAVBrowseItemType	Type;
        public FAVRemoteScanType	RemoteScanType;
        public string			cstrDisplayName;
        public string			cstrMachineName;
        public string			cstrDomainName;
        public string			cstrInternalName;

        /// <summary>
        /// Passing true sets the machine name to ".", which IsLocalMachineItem treats as the local
        /// machine.
        /// </summary>
        public FAVBROWSEITEM(bool i_bSetToLM) {
            bSelectable = false;
            Type = FAVBrowseItemType.FAVBrowseItem_Unknown;
            RemoteScanType = FAVRemoteScanType.FAVRemoteScanType_NotSet;
            cstrDisplayName = "";
            cstrMachineName = i_bSetToLM ? (".") : ("");
            cstrDomainName = "";
            cstrInternalName = "";
        }        
        public FAVBROWSEITEM(ref FAVBROWSEITEM SrcObj) {
            bSelectable			= SrcObj.bSelectable;
            Type				= SrcObj.Type;
            RemoteScanType		= SrcObj.RemoteScanType;
            cstrDisplayName		= SrcObj.cstrDisplayName;
            cstrMachineName		= SrcObj.cstrMachineName;
            cstrDomainName		= SrcObj.cstrDomainName;
            cstrInternalName	= SrcObj.cstrInternalName;
        }

        /// <summary>
        /// The "//" display name is the marker that IsDummyItem tests for.
        /// </summary>
        public static FAVBROWSEITEM GetDummyItem() {
            return new FAVBROWSEITEM { bSelectable = (false), Type = (FAVBrowseItemType.FAVBrowseItem_Dummy), RemoteScanType = (FAVRemoteScanType.FAVRemoteScanType_NotSet), cstrDisplayName = ("//"), cstrMachineName = (""), cstrDomainName = (""), cstrInternalName = ("") };
        }
        /// <summary>
        /// The desktop and documents items are selectable, and their internal name holds the real
        /// folder path for the current user.
        /// </summary>
        public static FAVBROWSEITEM GetDesktopItem(string i_cstrDisplayName) {
            return new FAVBROWSEITEM { bSelectable = (true), Type = (FAVBrowseItemType.FAVBrowseItem_Desktop), RemoteScanType = (FAVRemoteScanType.FAVRemoteScanType_NotSet), cstrDisplayName = (i_cstrDisplayName), cstrMachineName = ("."), cstrDomainName = (""), cstrInternalName = (Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) };
        }
        public static FAVBROWSEITEM GetMyDocumentsItem(string i_cstrDisplayName) {
            return new FAVBROWSEITEM { bSelectable = (true), Type = (FAVBrowseItemType.FAVBrowseItem_MyDocuments), RemoteScanType = (FAVRemoteScanType.FAVRemoteScanType_NotSet), cstrDisplayName = (i_cstrDisplayName), cstrMachineName = ("."), cstrDomainName = (""), cstrInternalName = (Environment.GetFolderPath(Environment.SpecialFolder.Personal)) };
        }
        /// <summary>
        /// The computer, network-places, remote-computer and domain items are containers and are
        /// created not selectable.
        /// </summary>
        public static FAVBROWSEITEM GetMyComputerItem(string i_cstrDisplayName) {
            return new FAVBROWSEITEM { bSelectable = (false), Type = (FAVBrowseItemType.FAVBrowseItem_MyComputer), RemoteScanType = (FAVRemoteScanType.FAVRemoteScanType_NotSet), cstrDisplayName = (i_cstrDisplayName), cstrMachineName = ("."), cstrDomainName = (""), cstrInternalName = ("") };
        }
        public static FAVBROWSEITEM GetMyNetworkPlacesItem(string i_cstrDisplayName) {
            return new FAVBROWSEITEM { bSelectable = (false), Type = (FAVBrowseItemType.FAVBrowseItem_MyNetworkPlaces), RemoteScanType = (FAVRemoteScanType.FAVRemoteScanType_NotSet), cstrDisplayName = (i_cstrDisplayName), cstrMachineName = ("."), cstrDomainName = (""), cstrInternalName = ("") };
        }
        public static FAVBROWSEITEM GetRemoteComputerItem(string i_cstrDisplayName, string i_cstrMachinName, string i_cstrDomainName) {
            return new FAVBROWSEITEM { bSelectable = (false), Type = (FAVBrowseItemType.FAVBrowseItem_RemoteComputer), RemoteScanType = (FAVRemoteScanType.FAVRemoteScanType_NotSet), cstrDisplayName = (i_cstrDisplayName), cstrMachineName = (i_cstrMachinName), cstrDomainName = (i_cstrDomainName), cstrInternalName = ("") };
        }
        /// <summary>
        /// The display name doubles as the domain name, and the machine stays the local ".".
        /// </summary>
        public static FAVBROWSEITEM GetDomainItem(string i_cstrDisplayName) {
            return new FAVBROWSEITEM { bSelectable = (false), Type = (FAVBrowseItemType.FAVBrowseItem_Domain), RemoteScanType = (FAVRemoteScanType.FAVRemoteScanType_NotSet), cstrDisplayName = (i_cstrDisplayName), cstrMachineName = ("."), cstrDomainName = (i_cstrDisplayName), cstrInternalName = ("") };
        }

        public bool IsDummyItem() {
            return cstrDisplayName.Equals("//");
        }
        public bool IsLocalMachineItem() {
            return cstrMachineName.Equals(".");
        }
        /// <summary>
        /// Each '|'-separated token longer than two characters is dispatched on its first
        /// character, and its value starts at the third character. For example, "P=C:\Temp" sets
        /// the internal name to "C:\Temp". Shorter tokens and unknown keys are ignored.
        /// </summary>
        public bool ExtractParam(string i_cstrParamString, string i_cstrMachineName, string i_cstrDomainName, FAVRemoteScanType i_RemoteScanType) {
            // Format: 
            // "R|<RemoteScanType>|Q|<Quarantine Mode-Clean, Delete>|r|<RemoteScanType (should be same as above)>|q|<Quarantine Path>|P|<path>|p|<path => same as above>|T|
            // <type-v/d/f>|S|Drive/Folder/File name Name|s|Drive/Folder/File name Name"

            bool bGetPath = false;
            bool bGetType = false;

            foreach( string cstrParam in i_cstrParamString.Split('|') ) {
                if( cstrParam.Length > 2 ) {
                    switch( cstrParam[0] ) {
                        case 'Q':
                        case 'R':
                        case 'q':
                        case 'r':
                            break;
                        case 'P':
                        case 'p':
                            cstrInternalName = cstrParam.Substring( 2 );
                            bGetPath = true;
                            break;
                        // The type letter is the token's third character. A later type token with
                        // an unknown letter clears bGetType, even if an earlier one succeeded.
                        case 'T':
                        case 't':
                            bGetType = true;
                            if( cstrParam[2]=='v' || cstrParam[2]=='V' ) {
                                Type = FAVBrowseItemType.FAVBrowseItem_Volume;
                                bSelectable = true;
                            } else if( cstrParam[2]=='d' || cstrParam[2]=='D' ) {
                                Type = FAVBrowseItemType.FAVBrowseItem_Folder;
                                bSelectable = true;
                            } else if( cstrParam[2]=='f' || cstrParam[2]=='F' ) {
                                // Reads the internal name as set so far, so the path token has to
                                // come before the type token for a file to be recognized.
                                char[]  buf     = new char[32];
                                string  cstrPath = cstrInternalName;
                                int     iPos    = cstrPath.LastIndexOf( '.' );

                                // A path with no '.' leaves Type and bSelectable unchanged, but
                                // bGetType stays true.
                                if( iPos == -1 )
                                    break;

                                for( int iLen=cstrPath.Length, ii=iPos; ii<iLen && ii-iPos<32; ii++ )
                                    buf[ii-iPos] = cstrPath[ii];

                                if( buf.Length != 0 )
                                    Type = FAVBrowseItemType.FAVBrowseItem_File;
                                bSelectable = true;
                            } else {
                                bGetType = false;
                            }
                            break;
                        case 'S':
                        case 's':
                            cstrDisplayName = cstrParam.Substring( 2 );
                            break;
                    }
                }
            }
            // These three values always come from the arguments, whatever the string contained.
            cstrMachineName		= i_cstrMachineName;
            cstrDomainName		= i_cstrDomainName;
            RemoteScanType		= i_RemoteScanType;

            // True only when the string had a path token and an accepted type token.
            return( bGetPath && bGetType );
        }
    }
}
