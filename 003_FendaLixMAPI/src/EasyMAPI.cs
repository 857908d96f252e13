/*
 * Sends one text attachment through the Windows Simple MAPI mail client, with all the work done in
 * the EasyMAPI constructor. The constructor writes the attachment text to a file in the temp
 * folder and describes it in a MapiFileDesc copied to unmanaged memory. It then links that
 * descriptor to a MAPIMsg carrying the subject and body. Next it logs on, silently first and then
 * with a logon dialog, calls MAPISendMail with the dialog flag, and logs off if a session was
 * opened. Finally it prints the name of any error code to the console, frees the unmanaged blocks
 * and deletes the file.
 */
using System;
using System.Runtime.InteropServices; 
using System.IO;

namespace FendaLix.MAPI
{  

    /// <summary>
    /// Has no instance fields and no other methods, so constructing an instance performs the whole
    /// send and the object is not needed afterwards.
    /// </summary>
    public class EasyMAPI
    {
        // Constants for DLL calls
        public const uint SUCCESS_SUCCESS = 0;
        /// <summary>
        /// MAPI_USER_ABORT and MAPI_E_USER_ABORT share the value 1, as do the LOGON/LOGIN pair (3)
        /// and the AMBIGUOUS/AMBIG pair (21). Either name of a pair matches the same return code.
        /// </summary>
        public const uint MAPI_USER_ABORT = 1;
        public const uint MAPI_E_USER_ABORT = 1;
        public const uint MAPI_E_FAILURE = 2;
        public const uint MAPI_E_LOGON_FAILURE = 3;
        public const uint MAPI_E_LOGIN_FAILURE = 3;
        public const uint MAPI_E_DISK_FULL = 4;
        public const uint MAPI_E_INSUFFICIENT_MEMORY = 5;
        public const uint MAPI_E_ACCESS_DENIED = 6;
        public const uint MAPI_E_TOO_MANY_SESSIONS = 8;
        public const uint MAPI_E_TOO_MANY_FILES = 9;
        public const uint MAPI_E_TOO_MANY_RECIPIENTS = 10;
        public const uint MAPI_E_ATTACHMENT_NOT_FOUND = 11;
        public const uint MAPI_E_ATTACHMENT_OPEN_FAILURE = 12;
        public const uint MAPI_E_ATTACHMENT_WRITE_FAILURE = 13;
        public const uint MAPI_E_UNKNOWN_RECIPIENT = 14;
        public const uint MAPI_E_BAD_RECIPTYPE = 15;
        public const uint MAPI_E_NO_MESSAGES = 16;
        public const uint MAPI_E_INVALID_MESSAGE = 17;
        public const uint MAPI_E_TEXT_TOO_LARGE = 18;
        public const uint MAPI_E_INVALID_SESSION = 19;
        public const uint MAPI_E_TYPE_NOT_SUPPORTED = 20;
        public const uint MAPI_E_AMBIGUOUS_RECIPIENT = 21;
        public const uint MAPI_E_AMBIG_RECIP = 21;
        public const uint MAPI_E_MESSAGE_IN_USE = 22;
        public const uint MAPI_E_NETWORK_FAILURE = 23;
        public const uint MAPI_E_INVALID_EDITFIELDS = 24;
        public const uint MAPI_E_INVALID_RECIPS = 25;
        public const uint MAPI_E_NOT_SUPPORTED = 26;
        /// <summary>
        /// MAPI_LOGON_UI and MAPI_OLE share 0x1 but belong to different flag fields: logon flags
        /// and attachment flags.
        /// </summary>
        public const uint MAPI_LOGON_UI = 0x1;
        public const uint MAPI_PASSWORD_UI = 0x20000;
        public const uint MAPI_NEW_SESSION = 0x2;
        public const uint MAPI_FORCE_DOWNLOAD = 0x1000;
        public const uint MAPI_EXTENDED = 0x20;
        public const uint MAPI_DIALOG = 0x8;
        public const uint MAPI_OLE = 0x1;
        public const uint MAPI_OLE_STATIC = 0x2;
        /// <summary>
        /// Recipient classes stored in MapiRecipDesc.RecipClass.
        /// </summary>
        public const uint MAPI_ORIG = 0;
        public const uint MAPI_TO = 1;
        public const uint MAPI_CC = 2;
        public const uint MAPI_BCC = 3;
        /// <summary>
        /// Bits for MAPIMsg.Flags; the constructor sets none of them.
        /// </summary>
        public const uint MAPI_UNREAD = 0x1;
        public const uint MAPI_RECEIPT_REQUESTED = 0x2;
        public const uint MAPI_SENT = 0x4;

        // Structures for DLL calls
        [StructLayout(LayoutKind.Sequential)]
        public class MapiFileDesc
        {
            /// <summary>
            /// Sequential layout copies fields in declaration order, so this order and these types
            /// must match the native MapiFileDesc. Reordering or retyping any field shifts every
            /// later offset.
            /// </summary>
            public uint Reserved;
            public uint Flags;
            public int Position;
            [MarshalAs(UnmanagedType.LPStr)]
			public string PathName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string FileName;
            // pass pointer as DWORD for efficiency
            public IntPtr FileType;
        }
        
        /// <summary>
        /// Extended attachment tag that MapiFileDesc.FileType can point to. cbTag and cbEncoding
        /// give the byte lengths of the blocks at Tag and Encoding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MapiFileTagExt
        {
            public uint Reserved;
            public uint cbTag;
            // pass pointer as DWORD for efficiency
            public IntPtr Tag;
            public uint cbEncoding;
            // pass pointer as DWORD for efficiency
            public IntPtr Encoding;
        }

        /// <summary>
        /// EIDSize is the byte length of the entry identifier at EntryID and is zero when EntryID
        /// is zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MapiRecipDesc
        {
            public uint Reserved;
            public uint RecipClass;
            [MarshalAs(UnmanagedType.LPStr)]
            public string Name;
            [MarshalAs(UnmanagedType.LPStr)]
            public string Address;
            public uint EIDSize;
            // pass pointer as DWORD for efficiency
            public IntPtr EntryID;
        }

        /// <summary>
        /// Declared as a class, so passing it to MAPISendMail marshals a pointer to a copy in this
        /// layout. Recips and Files point to arrays holding RecipCount and FileCount descriptors,
        /// so each count must match what its pointer addresses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MAPIMsg
        {
            public uint Reserved;
            [MarshalAs(UnmanagedType.LPStr)]
            public string Subject;
            [MarshalAs(UnmanagedType.LPStr)]
            public string NoteText;
            [MarshalAs(UnmanagedType.LPStr)]
            public string MessageType;
            [MarshalAs(UnmanagedType.LPStr)]
            public string DateReceived;
            [MarshalAs(UnmanagedType.LPStr)]
            public string ConversationID;
            public uint Flags;
            //Pointer as DWORD for efficiency
            public IntPtr Originator;
            public uint RecipCount;
            //Pointer as DWORD for efficiency
            public IntPtr Recips;
            public uint FileCount;
            //Pointer as DWORD for efficiency
            public IntPtr Files;
        }

        // DLL function declarations
        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        static extern uint MAPILogon(IntPtr UIParam, 
			string ProfileName,
			string Password, 
			uint Flags, 
			uint Reserved,
            ref IntPtr Session);

        /// <summary>
        /// Ends a session opened by MAPILogon; Session must be the handle that MAPILogon wrote back
        /// through its ref parameter.
        /// </summary>
        [DllImport("MAPI32.DLL")]
        static extern uint MAPILogoff(IntPtr Session, 
            IntPtr UIParam,
            uint Flags, 
            uint Reserved);

        /// <summary>
        /// Returns SUCCESS_SUCCESS or one of the MAPI_E_ codes above. With MAPI_DIALOG in Flags the
        /// client shows its compose window before sending.
        /// </summary>
        [DllImport("MAPI32.DLL")]
         static extern uint MAPISendMail(IntPtr Session, 
            IntPtr UIParam,
            MAPIMsg Message, 
            uint Flags, 
            uint Reserved);

            
        //Helper function
        public EasyMAPI(IntPtr windowhandle, 
                string inputSubject, 
                string inputMessage, 
                string inputAttachment, 
                string inputAttachmentFileName, 
                bool useLocalFileNameAsTempFile)
        {
            // Holds the logon result until MAPISendMail overwrites it. Starting at success means a
            // first logon attempt that succeeds leaves it at success.
            uint intReturnCode=SUCCESS_SUCCESS; 
            MapiRecipDesc recipSender=new MapiRecipDesc();
            MapiRecipDesc recipRecipient=new MapiRecipDesc(); 
            MapiFileDesc fileAttachment=new MapiFileDesc();
            recipSender.Reserved=0;
            recipSender.RecipClass=MAPI_ORIG;
            recipSender.Name=string.Empty;
            recipSender.Address=string.Empty;
            recipSender.EIDSize=0;
            recipSender.EntryID = System.IntPtr.Zero;

            //Save structure information.
            int sizeRecipSender= Marshal.SizeOf(typeof(MapiRecipDesc));
            // The sender block is released at the end by DestroyStructure, which frees the ANSI
            // strings StructureToPtr allocated, and then by FreeHGlobal.
            IntPtr pRecipSender=Marshal.AllocHGlobal(sizeRecipSender);
            Marshal.StructureToPtr(recipSender, pRecipSender, false);

            recipRecipient.Reserved=0;
            recipRecipient.RecipClass=MAPI_TO;
            recipRecipient.Name=string.Empty;
            recipRecipient.Address=string.Empty;
            recipRecipient.EIDSize=0;
            recipRecipient.EntryID = System.IntPtr.Zero;

            //Save structure information.
            int sizeRecipRecipient= Marshal.SizeOf(typeof(MapiRecipDesc));
            // The MAPI_TO descriptor follows the same pattern and is released next to the sender
            // block.
            IntPtr pRecipRecipient=Marshal.AllocHGlobal(sizeRecipRecipient);
            Marshal.StructureToPtr(recipRecipient, pRecipRecipient, false);

            fileAttachment.Reserved=0;
            fileAttachment.Flags = 0;
            // A position of -1 tells Simple MAPI not to place the attachment at a character offset
            // inside the note text.
            fileAttachment.Position = -1;
            // GetTempFileName creates an empty file with a unique name in the temp folder. The
            // path is used directly unless it is renamed below.
            string strTempPath = System.IO.Path.GetTempFileName(); 
            string strDestPath="";
            if (useLocalFileNameAsTempFile) 
            {
                // Keeps the temp folder and swaps in the caller's name, for example
                // C:\Temp\tmp1A.tmp with report.htm gives C:\Temp\report.htm, so the attachment
                // keeps that name on disk.
                strDestPath = strTempPath.Substring(0,strTempPath.LastIndexOf("\\") + 1) + inputAttachmentFileName;
                FileInfo fileInfoDestPath=new FileInfo(strDestPath);
                // If a file with that name already exists, the new empty temp file is deleted and
                // the existing file is reused; FileMode.Create below overwrites its contents.
                if(!fileInfoDestPath.Exists)
                    File.Move(strTempPath, strDestPath);
                else
                    File.Delete(strTempPath);
                strTempPath=strDestPath;
            }
            FileInfo fileInfoPathAttachment =new FileInfo(strTempPath);
            // The Temporary attribute marks the file as short-lived; it is still removed
            // explicitly at the end of the constructor.
            fileInfoPathAttachment.Attributes=FileAttributes.Temporary;
            // FileMode.Create truncates any existing content. WriteLine adds a line terminator
            // after the text, so an empty inputAttachment still produces a file holding one line
            // break.
            FileStream fileStream = new FileStream(strTempPath, FileMode.Create);
            StreamWriter sw =new StreamWriter(fileStream);
            sw.WriteLine(inputAttachment);
            sw.Close();
            fileStream.Close();
            // Refresh reloads the cached file information after the write; nothing below reads it
            // again.
            fileInfoPathAttachment.Refresh();
            // PathName is the file the client reads, while FileName is only the name shown to the
            // user.
            fileAttachment.PathName = strTempPath; 
            
            // An empty name falls back to the default. The Length check needs a non-null string.
            if(inputAttachmentFileName.Length > 0) 
                fileAttachment.FileName = inputAttachmentFileName;
            else
                fileAttachment.FileName = "FileTicket.htm"; 
                
            fileAttachment.FileType = System.IntPtr.Zero; // pointer to MapiFileTagExt structure 
                
            //Save structure information.
            int sizeFileAttachment= Marshal.SizeOf(typeof(MapiFileDesc));
            // This block becomes msgMessage.Files, and the cleanup branch for Files releases it.
            IntPtr pFileAttachment=Marshal.AllocHGlobal(sizeFileAttachment);
            Marshal.StructureToPtr(fileAttachment, pFileAttachment, false);

            MAPIMsg msgMessage=new MAPIMsg();
            msgMessage.Reserved=0;
            msgMessage.Subject=inputSubject;
            msgMessage.NoteText=inputMessage;
            msgMessage.DateReceived=string.Empty;
            msgMessage.ConversationID=string.Empty;
            msgMessage.Flags=0;
            // pointer to sender
            msgMessage.Originator=System.IntPtr.Zero; 
            // No recipients are preset; with MAPI_DIALOG the user chooses them in the client's
            // window.
            msgMessage.RecipCount=0;
            // pointer to recipient array
            msgMessage.Recips=System.IntPtr.Zero; 
            // The count of 1 matches the single descriptor at pFileAttachment.
            msgMessage.FileCount=1;
            msgMessage.Files=pFileAttachment;

            IntPtr Session=System.IntPtr.Zero;
            bool blnLoggedOn=false;

            // The first attempt passes no flags, so no UI appears. Only if it fails is logon
            // retried with MAPI_LOGON_UI, which lets the client show its logon dialog.
            if(MAPILogon(windowhandle, null, null, 0, 0, ref Session) != SUCCESS_SUCCESS)
            {
                intReturnCode = MAPILogon(windowhandle, null, null, MAPI_LOGON_UI, 0, ref Session);
            }
            // Whichever attempt opened the session, it is logged off after the send.
            blnLoggedOn = intReturnCode == SUCCESS_SUCCESS;

            // The send passes a zero session handle and windowhandle as the parent of the dialog.
            intReturnCode = MAPISendMail(System.IntPtr.Zero, windowhandle, msgMessage, MAPI_DIALOG, 0);

            // The code reported below is MAPISendMail's, whatever MAPILogoff returns.
            if(blnLoggedOn)
                MAPILogoff(Session, windowhandle, 0, 0); 

            string strError = "";
            // Translates the numeric code into its constant name for the console message. A code
            // with no case, such as 7, leaves strError empty.
            switch(intReturnCode)
            {
                // One label covers both names for value 1; a second case label for
                // MAPI_E_USER_ABORT would duplicate it and fail to compile.
                case MAPI_USER_ABORT :
                    strError = "MAPI_E_USER_ABORT";
                    break;

                case MAPI_E_FAILURE:
                    strError = "MAPI_E_FAILURE";
                    break;

                case MAPI_E_LOGON_FAILURE:
                    strError = "MAPI_E_LOGON_FAILURE";
                    break;

                case MAPI_E_DISK_FULL:
                    strError = "MAPI_E_DISK_FULL";
                    break;

                case MAPI_E_INSUFFICIENT_MEMORY:
                    strError = "MAPI_E_INSUFFICIENT_MEMORY";
                    break;

                case MAPI_E_ACCESS_DENIED:
                    strError = "MAPI_E_ACCESS_DENIED";
                    break;

                case MAPI_E_TOO_MANY_SESSIONS:
                    strError = "MAPI_E_TOO_MANY_SESSIONS";
                    break;

                case MAPI_E_TOO_MANY_FILES:
                    strError = "MAPI_E_TOO_MANY_FILES";
                    break;

                case MAPI_E_TOO_MANY_RECIPIENTS:
                    strError = "MAPI_E_TOO_MANY_RECIPIENTS";
                    break;

                case MAPI_E_ATTACHMENT_NOT_FOUND:
                    strError = "MAPI_E_ATTACHMENT_NOT_FOUND";
                    break;

                case MAPI_E_ATTACHMENT_OPEN_FAILURE:
                    strError = "MAPI_E_ATTACHMENT_OPEN_FAILURE";
                    break;

                case MAPI_E_ATTACHMENT_WRITE_FAILURE:
                    strError = "MAPI_E_ATTACHMENT_WRITE_FAILURE";
                    break;

                case MAPI_E_UNKNOWN_RECIPIENT:
                    strError = "MAPI_E_UNKNOWN_RECIPIENT";
                    break;

                case MAPI_E_BAD_RECIPTYPE:
                    strError = "MAPI_E_BAD_RECIPTYPE";
                    break;

                case MAPI_E_NO_MESSAGES:
                    strError = "MAPI_E_NO_MESSAGES";
                    break;

                case MAPI_E_INVALID_MESSAGE:
                    strError = "MAPI_E_INVALID_MESSAGE";
                    break;

                case MAPI_E_TEXT_TOO_LARGE:
                    strError = "MAPI_E_TEXT_TOO_LARGE";
                    break;

                case MAPI_E_INVALID_SESSION:
                    strError = "MAPI_E_INVALID_SESSION";
                    break;

                case MAPI_E_TYPE_NOT_SUPPORTED:
                    strError = "MAPI_E_TYPE_NOT_SUPPORTED";
                    break;

                case MAPI_E_AMBIGUOUS_RECIPIENT:
                    strError = "MAPI_E_AMBIGUOUS_RECIPIENT";
                    break;

                case MAPI_E_MESSAGE_IN_USE:
                    strError = "MAPI_E_MESSAGE_IN_USE";
                    break;

                case MAPI_E_NETWORK_FAILURE:
                    strError = "MAPI_E_NETWORK_FAILURE";
                    break;

                case MAPI_E_INVALID_EDITFIELDS:
                    strError = "MAPI_E_INVALID_EDITFIELDS";
                    break;

                case MAPI_E_INVALID_RECIPS:
                    strError = "MAPI_E_INVALID_RECIPS";
                    break;

                case MAPI_E_NOT_SUPPORTED:
                    strError = "MAPI_E_NOT_SUPPORTED";
                    break;
            }

            // Success prints nothing; any other code prints its name, or empty quotes when the
            // code has no case above.
            if (intReturnCode != SUCCESS_SUCCESS)
                System.Console.WriteLine("MAPI error received:'" + strError + "'");

            //Release memory allocated for structures.
            if (msgMessage.Originator != System.IntPtr.Zero)
            {
                Marshal.DestroyStructure(msgMessage.Originator, typeof(MapiRecipDesc));
                Marshal.FreeHGlobal(msgMessage.Originator);
            }
            if (msgMessage.Recips != System.IntPtr.Zero)
            {
                Marshal.DestroyStructure(msgMessage.Recips, typeof(MapiRecipDesc));
                Marshal.FreeHGlobal(msgMessage.Recips);
            }
            // Files holds pFileAttachment, so this frees the attachment descriptor and its
            // marshaled path strings. Originator and Recips were left zero, so their branches are
            // skipped here.
            if (msgMessage.Files != System.IntPtr.Zero)
            {
                Marshal.DestroyStructure(msgMessage.Files, typeof(MapiFileDesc));
                Marshal.FreeHGlobal(msgMessage.Files);
            }
            // Frees the two recipient blocks that were allocated separately from the message
            // fields.
            Marshal.DestroyStructure(pRecipSender, typeof(MapiRecipDesc));
            Marshal.FreeHGlobal(pRecipSender);
            Marshal.DestroyStructure(pRecipRecipient, typeof(MapiRecipDesc));
            Marshal.FreeHGlobal(pRecipRecipient);
            // The mail client has read the attachment by the time MAPISendMail returns.
            File.Delete(strTempPath);
        } 
    } 
} 
